using System;
using System.Diagnostics;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Cobra.Base;

using LorlaLiaLicence.Licence;

using DebitTray.Properties;

namespace DebitTray
{
    /// <summary>
    /// This form hosts the tray icon and its menu, and it holds the loaded settings row that the
    /// menu handlers and the expired-deadline check read.
    /// </summary>
    public class MainForm : BaseForm
    {
        #region members

        // tálca ikon
        private NotifyIcon trayIcon;

        // tálca ikon menü
        private ContextMenu trayMenu;

        // a főablak adatkészlete
        private MainFormDataSet mainFormDataSet = new MainFormDataSet();

        // kintlévőségi teendő(k) tábla illesztő
        private DebitTray.MainFormDataSetTableAdapters.DebitManagementFileTableAdapter debitManagementFileTableAdapter = new DebitTray.MainFormDataSetTableAdapters.DebitManagementFileTableAdapter();

        // kintlévőségi teendő(k) tábla illesztő
        private DebitTray.MainFormDataSetTableAdapters.DebitManagementTableAdapter debitManagementTableAdapter = new DebitTray.MainFormDataSetTableAdapters.DebitManagementTableAdapter();

        // program beállítások
        private SettingsDataSet settingsDataSet = new SettingsDataSet();

        // program beállítás sora
        private SettingsDataSet.SettingsRow row = null;

        // a kapcsolati string építő eszköze
        private SqlConnectionStringBuilder ConnectionStringBuilder = new SqlConnectionStringBuilder();

        // a licence információk
        private LicenceInformation licenceInformation = new LicenceInformation();

        // adatbázis létező kintlévőségi táblák
        private CheckDebitManagementTables checkTables = new CheckDebitManagementTables();

        // a bemutató mód kapcsolója
        private bool isDemo = true;
        #endregion

        #region constructor
        /// <summary>
        /// InitContextMenu must run before InitTrayIcon, because InitTrayIcon hands this.trayMenu
        /// to the icon; in the other order the icon would get a null menu.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            InitContextMenu();
            InitTrayIcon();
        }
        #endregion

        #region private functions

        #region events
        private void MainForm_Load(object sender, EventArgs e)
        {
            // a beállítások beolvasása
            row = LoadSetting.Load(settingsDataSet);

            // a licence ellenőrzés
            if (licenceInformation.Loaded())
            {
                // isDemo starts as true and becomes false only when a licence loads and grants the
                // tray program. Without a loaded licence, the expired-deadline check never queries
                // the database.
                this.isDemo = !licenceInformation.IsTrayProgram;
            }
            
            // ellenőrizzük a kintlévőségi programokat
            CheckDebitProgramPath();
        }
        
        // a form megjelenésének elején
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The tray icon is made visible before the form hides itself, so the program stays
            // reachable from the tray once the window is gone.
            trayIcon.Visible = true;

            // The window only hosts the tray icon. It is kept off the taskbar and hidden, so the
            // icon is the only way to reach the program. ShowInTaskbar comes first: changing it
            // recreates the window, which shows a hidden window again under Mono.
            this.ShowInTaskbar = false;
            this.Visible = false;

            // 5 secundum várakozás
            Thread.Sleep(5000);
            
            // Vizsgáljuk meg a lejárt határidőket
            CheckExpiredDebits();
        }
        
        // a form betöltésekor
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        #endregion

        #region traydisplay
        // a tálka ikon inicializálása
        private void InitTrayIcon()
        {
            this.trayIcon = new NotifyIcon();

            // This is the starting state, with the OK icon and its text. CheckExpiredDebits
            // changes both once it finds expired deadlines.
            this.trayIcon.Text = "Nincs lejárt kintlévőség teendő határidő";

            this.trayIcon.Icon = Resources.ContractTray_Ok;
            this.trayIcon.ContextMenu = this.trayMenu;

            // Clicking the balloon opens the expired-deadline list directly. Unlike the
            // "Megnyitás" menu item, this path repeats no settings or table checks.
            this.trayIcon.BalloonTipClicked +=new EventHandler(TrayIcon_BalloonTipClicked);
        }

        // rákattintottak a tálca ikon ballon tipjére
        private void TrayIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            // létrehozzuk és megjelenítjük a lejárt határidők ablakot
            ExpiredDebitForm expiredDebitForm = new ExpiredDebitForm(this.isDemo);
            expiredDebitForm.Show();
        }

        // a tálka ikon menü inicializálása
        private void InitContextMenu()
        {
            // ÚJ Menü
            this.trayMenu = new ContextMenu();

            // az allmenüpontok a normál menükhöz kell
            MenuItem aboutMenuItem;
            // These two items are added without a Name, so they cannot be looked up by key like
            // the other menu items.
            MenuItem checkLicenceMenuItem;

            // 1.) ugrópont program indítására
            trayMenu.MenuItems.Add(new MenuItem("Kintlévőség kezelő program indítása", new EventHandler(StartDebitProgram_Click))
            {
                Name = "startDebitProgramMenuItem"
            });

            // 2.) ELVÁLASZTÓ
            trayMenu.MenuItems.Add("-");

            // 3.) Megnyitás
            trayMenu.MenuItems.Add(new MenuItem("Megnyitás", new EventHandler(OpenDebitTray_Click))
            {
                Name = "openDebitTrayMenuItem"
            });

            // Ez legyen az alapértelmezett
            trayMenu.MenuItems["openDebitTrayMenuItem"].DefaultItem = true;

            // 4.) ELVÁLASZTÓ
            trayMenu.MenuItems.Add("-");

            // 5.) SETTINGS
            trayMenu.MenuItems.Add(new MenuItem("Beállítások", new EventHandler(SettingDebitTray_Click))
            {
                Name = "settingMenuItem"
            });

            // 6.) Dinamikus menü elem
            trayMenu.MenuItems.Add(new MenuItem("Kiszolgáló programok intítása")
            {
                Name = "serviceProgramsMenuItem"
            });

            // 7.) Felhasználó kezelő elem
            trayMenu.MenuItems["serviceProgramsMenuItem"].
                MenuItems.Add(new MenuItem("Felhasználó kezelő", new EventHandler(AdminDebitTray_Click))
                {
                    Name = "adminMenuItem"
                });

            // 8.) Adatbázis kezelő elem
            trayMenu.MenuItems["serviceProgramsMenuItem"].
                MenuItems.Add(new MenuItem("Adatbázis kezelő", new EventHandler(DbCreatorDebitTray_Click))
                {
                    Name = "dbCreatorMenuItem"
                });

            // 9.) Üzenetközpont
            trayMenu.MenuItems["serviceProgramsMenuItem"].
                MenuItems.Add(new MenuItem("Üzenetközpont", new EventHandler(MessageCenterDebitTray_Click))
                {
                    Name = "messageCenterMenuItem"
                });

            // 10.) ELVÁLASZTÓ
            trayMenu.MenuItems.Add("-");

            // 11.) Névjegy
            aboutMenuItem = new MenuItem("Névjegy", new EventHandler(AboutContractTray_Click));
            // The about and licence items are never enabled or disabled by CheckDebitProgramPath,
            // so they are always available.
            trayMenu.MenuItems.Add(aboutMenuItem);

            // 12.) Licence ellenőrzés
            checkLicenceMenuItem = new MenuItem("Licence ellenőrzés", new EventHandler(CheckLicence_Click));
            trayMenu.MenuItems.Add(checkLicenceMenuItem);

            // 13.) ELVÁLASZTÓ
            trayMenu.MenuItems.Add("-");

            // 14.) Kilépés
            trayMenu.MenuItems.Add(new MenuItem("Kilépés", new EventHandler(ExitDebitTray_Click))
            {
                Name = "exitMenuItem"
            });
        }
        #endregion

        #region menu events
        // felhasználó kezelő indítása
        private void AdminDebitTray_Click(object Sender, EventArgs e)
        {
            // row is filled by LoadSetting.Load in the load handler and again after settings
            // change. StartProgram ignores an empty path.
            this.StartProgram(row.AdminProgramPath);
        }

        // adatbázis kezelő indítása
        private void DbCreatorDebitTray_Click(object Sender, EventArgs e)
        {
            this.StartProgram(row.DbCreatorProgramPath);

        }

        // üzenetközpont program indítása
        private void MessageCenterDebitTray_Click(object Sender, EventArgs e)
        {
            this.StartProgram(row.MessageCenterProgramPath);
        }

        // kintlévőség kezelő program indítása
        private void StartDebitProgram_Click(object Sender, EventArgs e)
        {
            try
            {
                // Unlike StartProgram, this call has no empty-path check. It relies on
                // CheckDebitProgramPath enabling the menu item only when the file exists. Any
                // launch error is shown as a warning.
                Process.Start(row.DebitProgramPath);
            }
            catch (Exception ex)
            {
                CMessageBox.Warning(this, "Programindítási hiba!", ex.Message);
            }
        }

        // tálca ikonról a főablak indítása
        private void OpenDebitTray_Click(object sender, EventArgs e)
        {
            // paraméterek ellenőrzése
            if (row == null || (row.IsCatalogNameNull() && row.IsServerNameNull()))
            {
                // Only the case where both names are missing stops here. If just one name is set,
                // the code goes on to the table check.
                CMessageBox.Warning(this, "Szerver- és/vagy adatbázis név nincs beállítva!");
                return;
            }

            if (!checkTables.IsExistDebitTables())
            {
                CMessageBox.Warning(this, "Az adatbázisban nincsenek kintlévőségi adatokhoz tartozó táblák!");
                return;
            }

            // create the form
            ExpiredDebitForm expiredDebitForm = new ExpiredDebitForm(this.isDemo);

            // Show it
            expiredDebitForm.Show();
        }

        // tálca ikonról a beállítások indítása
        private void SettingDebitTray_Click(object sender, EventArgs e)
        {
            // Form létrehozása
            Settings frmSettings = new Settings();

            // ha változtattak a beállításon
            if (frmSettings.ShowDialog() == DialogResult.OK)
            {
                // a beállítások beolvasása
                this.row = LoadSetting.Load(settingsDataSet);

                // ha nincsenek meg benne az adatbázis kintlévőségi adatok táblák
                if (!checkTables.IsExistDebitTables())
                {
                    // When the new settings point to a database without the debit tables, the icon
                    // and its text go back to OK, so a warning left from the old database does not stay.
                    this.trayIcon.Icon = Resources.ContractTray_Ok;
                    this.trayIcon.Text = "Nincs lejárt kintlévőség teendő határidő";

                    CMessageBox.Warning(this, "Az adatbázisban nincsenek kintlévőségi adatokhoz tartozó táblák!");
                }
                else
                {
                    // ellenőrizzük le a lejárt határideje(ke)t
                    this.CheckExpiredDebits();
                }
           }

            // ellenőrizzük a kintlévőségi programokat
            this.CheckDebitProgramPath();
        }

        // rákattintottak a licence ellenőrzés menü pontra
        private void CheckLicence_Click(object sender, EventArgs e)
        {
            // a licence állomány útvonala
            string iniPath = Path.GetDirectoryName(Application.ExecutablePath);

            // licence megjelenítése
            LicenceViewForm licenceViewForm = new LicenceViewForm(iniPath);
            
            // Show it
            licenceViewForm.Show();
        }

        // a névjegy megjelenítése
        private void AboutContractTray_Click(object sender, EventArgs e)
        {
            // Form létrehozása
            About aboutBox = new About();

            // megjelenítjük
            aboutBox.ShowDialog();
        }

        // A DebitTray bezárása
        private void ExitDebitTray_Click(object sender, EventArgs e)
        {
            // The icon is disposed before the form closes, so it is removed from the notification
            // area instead of lingering there until the mouse passes over it.
            this.trayIcon.Dispose();
            this.Close();
        }
        #endregion

        #region other private functions
        // külső program indítása
        private void StartProgram(string ProgramPath)
        {
            // a megadott elérési útvonal meg van adva?
            if (string.IsNullOrEmpty(ProgramPath)) return;  

            // a programindítása
            try
            {
                // A path that existed when the menu was built may be gone by now, so the launch
                // failure is shown as a warning instead of being thrown.
                Process.Start(ProgramPath);
            }
            catch (Exception ex)
            {
                CMessageBox.Warning(this, "Programindítási hiba!", ex.Message);
            }
        }

        // lejárt kintlévőségi teendő határidők ellenőrzés
        private void CheckExpiredDebits()
        {
            // a licence szabályainak megfelel-e a hívás
            if (this.isDemo || row.IsServerNameNull() || row.IsCatalogNameNull()) return;

             // a kintlévőségi táblák léteznek az adatbázisban?
            if (!checkTables.IsExistDebitTables()) return;

            // The SqlConnection created here is replaced by the object returned from
            // GetConnectionString. Only the connection built from the server and catalog names is
            // opened.
            SqlConnection sqlConnection = new SqlConnection();
            ConnectionConfig connectionConfig = new ConnectionConfig();
            connectionConfig.ServerName = row.ServerName ;
            connectionConfig.CatalogName = row.CatalogName;
            // Only ServerName and CatalogName are passed. The checks above make sure neither of
            // them is null at this point.
            sqlConnection = connectionConfig.GetConnectionString();

            try
            {
                // Lejárt teendő határidőjű kintlévőségek beolvasása
                sqlConnection.Open();

                // Ehhez kapcsoljuk a kintlévőségi teendők tábla illesztőjét
                this.debitManagementTableAdapter.Connection = sqlConnection;

                // Lejátt határidők beolvasása
                this.debitManagementTableAdapter.Fill(this.mainFormDataSet.DebitManagement,
                                                        0,
                                                        DateTime.Today,
                                                        row.UserId);

                //---------------------------------------------------------------
                int n = this.mainFormDataSet.DebitManagement.Rows.Count;

                // With zero rows the icon goes back to the OK state, so an earlier warning clears
                // after a later check finds nothing.
                if (n > 0)
                {
                    trayIcon.Icon = Resources.ContractTray_Expired ;
                    // The count goes into the title. For example, n = 3 gives "Kintlévőség(ek)hez
                    // 3 lejárt teendő határidő tartozik!".
                    trayIcon.BalloonTipTitle = string.Format("Kintlévőség(ek)hez {0} lejárt teendő határidő tartozik!", n.ToString());
                    trayIcon.BalloonTipText = "Ide kattintva megtekinthető(k) a lejárt határidő(k)";

                    // így 30 másodpercik lesz látható a balloon üzenet
                    trayIcon.ShowBalloonTip(30000);

                    // The tooltip repeats the balloon title, so the count is still visible after
                    // the balloon disappears. NotifyIcon.Text accepts at most 63 characters on
                    // .NET Framework, so this format must stay short.
                    trayIcon.Text = string.Format("Kintlévőség(ek)hez {0} lejárt teendő határidő tartozik!", n.ToString());
                }
                else
                {
                    trayIcon.Icon = Resources.ContractTray_Ok;

                    trayIcon.Text = "Kintlévőség(ek)hez nincs lejárt teendő határidő";
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Warning(this, "Lekérdezési hiba!", ex.Message);
            }
            finally
            {
                // Close runs in finally, so it is reached even when Open or Fill throws.
                // Exceptions from the query are shown as a warning, and the icon keeps its
                // previous state.
                sqlConnection.Close();
            }
        }

        // a program elérési utak ellenőrzése
        private void CheckDebitProgramPath()
        {
            // a beállítások beolvasása
            row = LoadSetting.Load(settingsDataSet);

            // tegyük mindet inaktívvá alapból
            trayMenu.MenuItems["startDebitProgramMenuItem"].Enabled = false;
            // Every launch item is disabled first and then re-enabled one by one. A path that was
            // removed or no longer exists since the last check therefore ends up disabled.
            trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems["adminMenuItem"].Enabled = false;
            trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems["dbCreatorMenuItem"].Enabled = false;
            trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems["messageCenterMenuItem"].Enabled = false;

            // Ha létezik és meg van adva a kintlévőségi program keresési útvonala, akkor engedélyezzük a kontroll menüelem használatát
            if (!(string.IsNullOrEmpty(row.DebitProgramPath) || !File.Exists(row.DebitProgramPath)))
            {
                trayMenu.MenuItems["startDebitProgramMenuItem"].Enabled = true;
            }

            // Ha létezik és meg van adva a felhasználó kezelő program keresési útvonala, akkor engedélyezzük a kontroll menüelem használatát
            if (!(string.IsNullOrEmpty(row.AdminProgramPath) || !File.Exists(row.AdminProgramPath)))
            {
                trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems["adminMenuItem"].Enabled = true;
            }

            // Ha létezik és meg van adva az adatbázis kezelő program keresési útvonala, akkor engedélyezzük a kontroll menüelem használatát
            if (!(string.IsNullOrEmpty(row.DbCreatorProgramPath) || !File.Exists(row.DbCreatorProgramPath)))
            {
                trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems["dbCreatorMenuItem"].Enabled = true;
            }

            // Ha létezik és meg van adva az üzenetközpont program keresési útvonala, akkor engedélyezzük a kontroll menüelem használatát
            if (!(string.IsNullOrEmpty(row.MessageCenterProgramPath) || !File.Exists(row.MessageCenterProgramPath)))
            {
            trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems["messageCenterMenuItem"].Enabled = true;
            }
        }
        #endregion
        #endregion

        #region designer generated
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components is disposed only when disposing is true. The tray icon is not in components,
        /// so it is disposed separately when the program exits.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // MainPanel
            //
            this.MainPanel.Size = new System.Drawing.Size(247, 0);
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(247, 55);
            this.MinimumSize = new System.Drawing.Size(255, 89);
            this.Name = "MainForm";
            this.Text = "Form1";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
