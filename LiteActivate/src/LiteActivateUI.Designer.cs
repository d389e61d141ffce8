namespace LiteActivate
{
    using System.ComponentModel;
    using System;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"),
	 System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Strings
	{		
		private static System.Resources.ResourceManager resourceMan;
		private static System.Globalization.CultureInfo resourceCulture;

		internal Strings() { }
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("LiteActivate.Strings", typeof(Strings).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		internal static string String1 {
			get {
				return ResourceManager.GetString("String1", resourceCulture);
			}
		}
		internal static string String2 {
			get {
				return ResourceManager.GetString("String2", resourceCulture);
			}
		}
	}

    public class TrialTemplateForm : System.Windows.Forms.Form
    {
        #region Designer
        private System.Windows.Forms.LinkLabel linkLblGarreZa;
		protected System.Windows.Forms.PictureBox pictureBox;
		protected System.Windows.Forms.Label lblThankYou;
		protected System.Windows.Forms.Label lblYouCan;
		protected System.Windows.Forms.Label lblYouHave;
		protected System.Windows.Forms.Button btnTry;
		protected System.Windows.Forms.Button btnBuy;
		protected System.Windows.Forms.Label lblAppName;
		protected System.Windows.Forms.Button btnEnterSN;

		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected  override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.btnTry = new System.Windows.Forms.Button();
			this.btnBuy = new System.Windows.Forms.Button();
			this.linkLblGarreZa = new System.Windows.Forms.LinkLabel();
			this.lblAppName = new System.Windows.Forms.Label();
			this.lblThankYou = new System.Windows.Forms.Label();
			this.lblYouCan = new System.Windows.Forms.Label();
			this.lblYouHave = new System.Windows.Forms.Label();
			this.btnEnterSN = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.pictureBox.Location = new System.Drawing.Point(16, 54);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(137, 173);
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			// 
			// btnTry
			// 
			this.btnTry.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnTry.Location = new System.Drawing.Point(332, 204);
			this.btnTry.Name = "btnTry";
			this.btnTry.Size = new System.Drawing.Size(60, 23);
			this.btnTry.TabIndex = 1;
			this.btnTry.Text = "Try";
			this.btnTry.UseVisualStyleBackColor = true;
			this.btnTry.Click += new System.EventHandler(this.btnTry_Click);
			// 
			// btnBuy
			// 
			this.btnBuy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBuy.Location = new System.Drawing.Point(251, 204);
			this.btnBuy.Name = "btnBuy";
			this.btnBuy.Size = new System.Drawing.Size(75, 23);
			this.btnBuy.TabIndex = 2;
			this.btnBuy.Text = "Buy Now";
			this.btnBuy.UseVisualStyleBackColor = true;
			this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
			// 
			// linkLblGarreZa
			// 
			this.linkLblGarreZa.AutoSize = true;
			this.linkLblGarreZa.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkLblGarreZa.Location = new System.Drawing.Point(16, 9);
			this.linkLblGarreZa.Name = "linkLblGarreZa";
			this.linkLblGarreZa.Size = new System.Drawing.Size(101, 15);
			this.linkLblGarreZa.TabIndex = 3;
			this.linkLblGarreZa.TabStop = true;
			this.linkLblGarreZa.Text = "GarreZa Software";
			this.linkLblGarreZa.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLblGarreZa_LinkClicked);
			// 
			// lblAppName
			// 
			this.lblAppName.AutoSize = true;
			this.lblAppName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAppName.ForeColor = System.Drawing.Color.Green;
			this.lblAppName.Location = new System.Drawing.Point(16, 28);
			this.lblAppName.Name = "lblAppName";
			this.lblAppName.Size = new System.Drawing.Size(62, 15);
			this.lblAppName.TabIndex = 4;
			this.lblAppName.Text = "AppName";
			// 
			// lblThankYou
			// 
			this.lblThankYou.AutoSize = true;
			this.lblThankYou.Location = new System.Drawing.Point(168, 28);
			this.lblThankYou.Name = "lblThankYou";
			this.lblThankYou.Size = new System.Drawing.Size(167, 13);
			this.lblThankYou.TabIndex = 5;
			this.lblThankYou.Text = "Thank you for trying AppName!";
			// 
			// lblYouCan
			// 
			this.lblYouCan.Location = new System.Drawing.Point(168, 54);
			this.lblYouCan.Name = "lblYouCan";
			this.lblYouCan.Size = new System.Drawing.Size(211, 122);
			this.lblYouCan.TabIndex = 7;
			this.lblYouCan.Text = "You can purchase the full version of AppName";
			// 
			// lblYouHave
			// 
			this.lblYouHave.AutoSize = true;
			this.lblYouHave.Location = new System.Drawing.Point(168, 176);
			this.lblYouHave.Name = "lblYouHave";
			this.lblYouHave.Size = new System.Drawing.Size(172, 13);
			this.lblYouHave.TabIndex = 8;
			this.lblYouHave.Text = "You have xx evaluation days left.";
			// 
			// btnEnterSN
			// 
			this.btnEnterSN.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEnterSN.Location = new System.Drawing.Point(171, 204);
			this.btnEnterSN.Name = "btnEnterSN";
			this.btnEnterSN.Size = new System.Drawing.Size(74, 23);
			this.btnEnterSN.TabIndex = 9;
			this.btnEnterSN.Text = "Enter S/N";
			this.btnEnterSN.UseVisualStyleBackColor = true;
			this.btnEnterSN.Click += new System.EventHandler(this.btnEnterSN_Click);
			// 
			// TrialTemplateForm
			// 
			this.AcceptButton = this.btnBuy;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(410, 245);
			this.Controls.Add(this.btnEnterSN);
			this.Controls.Add(this.lblYouHave);
			this.Controls.Add(this.lblYouCan);
			this.Controls.Add(this.lblThankYou);
			this.Controls.Add(this.lblAppName);
			this.Controls.Add(this.linkLblGarreZa);
			this.Controls.Add(this.btnBuy);
			this.Controls.Add(this.btnTry);
			this.Controls.Add(this.pictureBox);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TrialTemplateForm";
			this.Padding = new System.Windows.Forms.Padding(9);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Welcome";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
        private System.ComponentModel.IContainer components = null;

        private ReturnAction retAction;

        public TrialTemplateForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Init("AppName");

            retAction = ReturnAction.TRY;
        }

        public TrialTemplateForm(string appName, int remainingDays)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Init(appName);

            // force all controls to 'System Messages' font
            foreach (System.Windows.Forms.Control c in this.Controls)
            {
                System.Drawing.Font f = c.Font;
                c.Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont.FontFamily.Name, f.Size, f.Style);
            }
            // ok, fix up the one field that is personalized
            if (remainingDays > 0)
            {
                lblYouHave.Text = lblYouHave.Text.Replace("xx", string.Format("{0}", remainingDays));
            }
            else
            {
                lblYouHave.Text = "Trial period expired.";
                btnTry.Text = "Exit";
            }

            retAction = ReturnAction.TRY;
        }

        public ReturnAction WhatNow
        {
            get
            {
                return retAction;
            }
        }

        #region utils
            protected void linkLblGarreZa_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
            {
                System.Diagnostics.Process.Start("http://www.trialsoftware.example/");
            }

            protected void Init(string appName)
            {
                this.Text = string.Format("Welcome to {0} evaluation", appName);
                lblAppName.Text = appName;
                lblThankYou.Text = string.Format("Thank you for trying {0}!", appName);
                lblYouCan.Text = string.Format("You can purchase the full version of {0} at any time through our secure online store. All customers are eligible for lifetime free updates and e-Mail support.", appName);

            }
        #endregion

        private void btnTry_Click(object sender, System.EventArgs e)
        {
            retAction = ReturnAction.TRY;
            this.Visible = false;
        }

        private void btnBuy_Click(object sender, System.EventArgs e)
        {
            retAction = ReturnAction.BUY_NOW;
            this.Visible = false;
        }

        private void btnEnterSN_Click(object sender, System.EventArgs e)
        {
            retAction = ReturnAction.ENTER_SN;
            this.Visible = false;
        }
      
    }

    internal class Protection
    {
        private const string ISIDE_APP_ID = "{d510ec20-bf05-4c4c-a6f2-dd77d7ff1c82}";
        private const string NCRYPT_APP_ID = "{c6d714a8-67c0-4339-8e20-38cef791cfa1}";
        private const string FOLDERCRYPT_APP_ID = "{1eb085f3-ccce-478b-8391-8b976e833bec}";
        private const string CERTOSA_APP_ID = "{6499d240-fec4-4749-8606-9c2a1a481781}";
        private const string NSHRED_APP_ID = "{fdfbf925-8313-497d-8479-3a14c628dfb6}";
        private const string PALOMA_APP_ID = "{aa762321-497d-8313-8e20-da12c618bfb6}";

        private const string NCRYPT_PASSWORD = "<NCRYPT_PASSWORD>";
        private const string ISIDE_PASSWORD = "<ISIDE_PASSWORD>";
        private const string FOLDERCRYPT_PASSWORD = "<FOLDERCRYPT_PASSWORD>";
        private const string NSHRED_PASSWORD = "<NSHRED_PASSWORD>";
        private const string CERTOSA_PASSWORD = "<CERTOSA_PASSWORD>";
        private const string PALOMA_PASSWORD = "<PALOMA_PASSWORD>";

        private string localMachineRootKey;
        private string appID;
        private string password;

        private string dataKeyName;

        private DateTime installationDate;

        internal Protection(string appName, string appSku)
        {
            Init(appName, appSku);

            ReadInstallationDate();
        }

        internal Boolean IsInstallationDateOnReg
        {
            get
            {
                if (installationDate > DateTime.MinValue)
                    return true;
                else
                    return false;
            }
        }

        internal short DaysSpentOnTrial
        {
            get
            {
                if (installationDate == DateTime.MinValue)
                    return -1;
                else
                    return (short)AxsUtils.Dates.DaysOld(installationDate);
            }
        }

        internal void SaveInstallationDate()
        {
            string dt = AxsUtils.Dates.DateToString(AxsUtils.Dates.TodayDate);
            SaveInstallationDate(dt);
        }

        internal void SaveInstallationDate(string date)
        {
            if (dataKeyName == null)
            {
                throw new LiteActivateException("Protection.SaveInstallationDate: Data Name key is NULL");
            }

            string hEncoded = CodeHex(date);

            SaveAppIDKey(dataKeyName, hEncoded);
        }
        
        //registry integrity
        internal Boolean RegistryIntegrity()
        {
            //check machine keys
            string rmi = GetMachineKey("RMI");
            string expiryDaysStr = GetMachineKey("Expiry Days");

            if (expiryDaysStr == null)
            {
                return false;
            }
            else
            {
                if (expiryDaysStr.Equals("14"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        internal Boolean IsFirstTimeRun()
        {
            if (installationDate == DateTime.MinValue)
            {
                //std registry check failed...
                if (RegistryIntegrity())
                    return true;
            }
            return false;
        }

        private static string Crunch(string inpstr)
        {
            // encrypt the key so it doesn't get traced so easily
            LLCryptoLib.Crypto.TextCrypter tc = LLCryptoLib.Crypto.TextCrypterFactory.Create(LLCryptoLib.Crypto.SupportedTextAlgorithms.Rijndael, null);
            return tc.TextEncryptDecrypt(inpstr, true);
        }

        private void ReadInstallationDate()
        {
            //installation date: stored in the application's appID key
            if (dataKeyName == null)
            {
                throw new LiteActivateException("Protection.SaveInstallationDate: Data Name key is NULL");
            }

            string hDecoded = GetAppIDKey(dataKeyName);

            //check to see if we have an install value
            if (hDecoded != null)
            {
                string dec = DecodeHex(hDecoded);
                if (dec == null)
                    installationDate = DateTime.MinValue;
                else
                    installationDate = AxsUtils.Dates.StringToDate(dec);
            }
            else
            {
                //Not on registry
                installationDate = DateTime.MinValue;
            }
        }
                        
        private string DecodeHex(string hex)
        {
            LLCryptoLib.Crypto.TextAlgorithmParameters ap = new LLCryptoLib.Crypto.TextAlgorithmParameters(2, password);
            LLCryptoLib.Crypto.TextCrypter hc = LLCryptoLib.Crypto.TextCrypterFactory.Create(LLCryptoLib.Crypto.SupportedTextAlgorithms.RijndaelCodePage, ap);
            string str = hc.HexEncryptDecrypt(hex, false, LLCryptoLib.HexStyle.Iso_8859_7);
            if (str.StartsWith("Error"))
                return null;
            else
                return str;
        }

        private string CodeHex(string code)
        {
            LLCryptoLib.Crypto.TextAlgorithmParameters ap = new LLCryptoLib.Crypto.TextAlgorithmParameters(2, password);
            LLCryptoLib.Crypto.TextCrypter hc = LLCryptoLib.Crypto.TextCrypterFactory.Create(LLCryptoLib.Crypto.SupportedTextAlgorithms.RijndaelCodePage, ap);
            string str = hc.HexEncryptDecrypt(code, true, LLCryptoLib.HexStyle.Iso_8859_7);
            if (str.StartsWith("Error"))
                return null;
            else
                return str;
        }
                
        private void SaveAppIDKey(string name, string hValue)
        {
            //installation date: stored in the application's appID key
            AxsUtils.Win32.WinRegistry.SetHKLMValue("Classes\\AppID\\" + appID, name, hValue);
        }

        private string GetAppIDKey(string name)
        {
            //installation date: stored in the application's appID key
            return AxsUtils.Win32.WinRegistry.GetHKLMValue("Classes\\AppID\\" + appID, name);
        }
        
        private void SaveMachineKey(string name, string kValue)
        {
            //days till expiry key
            AxsUtils.Win32.WinRegistry.SetHKLMValue(localMachineRootKey, name, kValue);
        }

        private string GetMachineKey(string name)
        {
            return AxsUtils.Win32.WinRegistry.GetHKLMValue(localMachineRootKey, name);
        }

        private void Init(string applicationName, string skuVersion)
        {
            //defines and obfuscations to make it more difficult to crack
            if (applicationName.StartsWith("NCrypt"))
            {
                localMachineRootKey = "GarreZa Software\\\\NCrypt";
                appID = Protection.NCRYPT_APP_ID;

                password = Crunch(NCRYPT_PASSWORD);
            }
            else if (applicationName.StartsWith("Iside"))
            {
                localMachineRootKey = "GarreZa Software\\\\Iside";
                appID = Protection.ISIDE_APP_ID;

                password = Crunch(ISIDE_PASSWORD);
            }
            else if (applicationName.StartsWith("Folder"))
            {
                localMachineRootKey = "GarreZa Software\\\\Folder Crypt";
                appID = Protection.FOLDERCRYPT_APP_ID;

                password = Crunch(FOLDERCRYPT_PASSWORD);
            }
            else if (applicationName.StartsWith("NShred"))
            {
                localMachineRootKey = "GarreZa Software\\\\NShred";
                appID = Protection.NSHRED_APP_ID;

                password = Crunch(NSHRED_PASSWORD);
            }
            else if (applicationName.StartsWith("Paloma"))
            {
                localMachineRootKey = "GarreZa Software\\\\Paloma";
                appID = Protection.PALOMA_APP_ID;

                password = Crunch(PALOMA_PASSWORD);
            }
            else
            {
                throw new LiteActivateException("Unknown GarreZa Application");
            }

            dataKeyName = Crunch(skuVersion);
        }
    }
    
}
