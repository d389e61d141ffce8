using System.Windows.Forms;
using eWebControl;

namespace LiteActivate
{
	/// <summary>
	/// Joins the licence parts for a program: the stored serial, the trial and its dialog, buying,
	/// registering and the update check.
	/// </summary>
	public class LiveRoutine
	{
		private const int TRIAL_DAYS = 14;

		private LiteSettings settings;
		private Activation activation;

		/// <summary>
		/// Sets the engine up from the client dll when the file exists; an incompatible system
		/// throws.
		/// </summary>
		public LiveRoutine(LiteSettings settings, string clientDllPath)
		{
			this.settings = settings;
			activation = new Activation(Publisher.PUBLISHER_ID, settings.PublisherKey);
			activation.ResetWebClientDll(clientDllPath);
		}

		/// <summary>
		/// The serial and its name; after a successful activation, the ones just entered.
		/// </summary>
		public ActivationInfo SerialInfo
		{
			get { return settings.SerialInfo; }
		}

		/// <summary>
		/// True when the stored serial validates and its activation is valid.
		/// </summary>
		public bool IsRegistered
		{
			get
			{
				ActivationInfo info = settings.SerialInfo;
				if (info == null || string.IsNullOrEmpty(info.SerialNumber))
					return false;
				return activation.ValidateSerialNumber(settings.SerialNumberInit, info.SerialNumber, info.SerialNumberName, string.Empty) >= 0
					&& activation.ValidateActivation(info.SerialNumber, settings.ActivationSet) == eWebReturnValues.Success;
			}
		}

		/// <summary>
		/// The days left of the trial, which starts today on the first run; zero or less once it
		/// has expired or when there is no installation date.
		/// </summary>
		public int TrialDaysLeft
		{
			get
			{
				Protection protection = new Protection(settings.ApplicationName, settings.SKU);
				if (protection.IsFirstTimeRun())
				{
					protection.SaveInstallationDate();
					protection = new Protection(settings.ApplicationName, settings.SKU);
				}
				if (!protection.IsInstallationDateOnReg)
					return 0;
				return TRIAL_DAYS - protection.DaysSpentOnTrial;
			}
		}

		/// <summary>
		/// True when the program may run: registered, or the user tries it while days are left.
		/// Otherwise the trial dialog offers to buy or to enter a serial until the user chooses
		/// Try (or Exit).
		/// </summary>
		public bool CanRun(ActivateFunction activate)
		{
			if (IsRegistered)
				return true;
			while (true)
			{
				int daysLeft = TrialDaysLeft;
				ReturnAction action;
				using (TrialTemplateForm trial = new TrialTemplateForm(settings.ApplicationName, daysLeft))
				{
					trial.ShowDialog();
					action = trial.WhatNow;
				}
				if (action == ReturnAction.TRY)
					return daysLeft > 0;
				if (action == ReturnAction.BUY_NOW)
					Buy();
				else if (Register(activate))
					return true;
			}
		}

		public void Buy()
		{
			eWebResultData resultData;
			eWebReturnValues result = activation.Purchase(settings, string.Empty, string.Empty, string.Empty, out resultData);
			Show(result == eWebReturnValues.Success ? "Thank you for your purchase." : "The purchase was not completed.");
		}

		public void CheckForUpdates()
		{
			eWebResultData resultData;
			eWebReturnValues result = activation.CheckForUpdates(settings, string.Empty, string.Empty, string.Empty, out resultData);
			Show("Check for updates: " + result);
		}

		/// <summary>
		/// Asks the name and the serial and activates it; true when activate stored it.
		/// </summary>
		public bool Register(ActivateFunction activate)
		{
			string refusal;
			using (SerialNumberForm form = new SerialNumberForm())
			{
				if (form.ShowDialog() != DialogResult.OK)
					return false;
				refusal = Activate(form.SerialNumberName, form.SerialNumber, activate);
			}
			Show(refusal ?? "Thank you for registering " + settings.ApplicationName + ".");
			return refusal == null;
		}

		/// <summary>
		/// Validates, confirms and activates the serial, then hands it to activate; null on
		/// success, else the message that tells why not.
		/// </summary>
		internal string Activate(string name, string serial, ActivateFunction activate)
		{
			if (serial.Length == 0)
				return "Please enter a serial number.";
			if (activation.ValidateSerialNumber(settings.SerialNumberInit, serial, name, string.Empty) < 0)
				return Strings.String1;
			eWebReturnValues result = activation.ConfirmSerialNumber(serial, true);
			if (result == eWebReturnValues.Success)
				result = activation.ActivateSerialNumber(serial, settings.ActivationSet, true);
			if (result == eWebReturnValues.NoConnection)
				result = activation.ManualActivation(serial, settings.ActivationSet, settings.ApplicationName);
			if (result != eWebReturnValues.Success)
				return Strings.String2;
			settings.SerialInfo = new ActivationInfo(serial, name);
			return activate(serial) ? null : Strings.String2;
		}

		private void Show(string message)
		{
			MessageBox.Show(message, settings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
