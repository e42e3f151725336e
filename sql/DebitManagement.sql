-- A kintlévőségi teendők táblái (SQL Server és a stubs/sqlserver stand-in)
CREATE TABLE [dbo].[DebitManagementFile] (
    [Id] int NOT NULL PRIMARY KEY,
    [Name] nvarchar(100) NOT NULL
);

CREATE TABLE [dbo].[DebitManagement] (
    [Id] int NOT NULL PRIMARY KEY,
    [FileId] int NOT NULL REFERENCES [DebitManagementFile] ([Id]),
    [UserId] int NOT NULL,
    [PaymentDeadline] datetime NOT NULL,
    [PartnerName] nvarchar(200) NULL,
    [EventName] nvarchar(200) NULL,
    [RemainAmount] decimal(18, 2) NULL,
    [Description] nvarchar(2000) NULL
);
