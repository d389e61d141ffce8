/*
 * Checks the trial and licence logic behind Config.LiveRoutines against a fresh install state.
 * Install snapshots the registry keys involved, clears the recorded trial date, and sets or
 * removes the installer's Expiry Days value. TryAtStart runs the start-up check while a timer
 * answers the trial dialog.
 */
using System;
using System.Windows.Forms;
using AxsUtils;
using LiteActivate;
using Microsoft.Win32;
using Paloma;
using Xunit;

namespace Tests
{
	public class LicenceTests
	{
		const string APPID = @"SOFTWARE\Classes\AppID\{aa762321-497d-8313-8e20-da12c618bfb6}";
		const string MACHINE = @"SOFTWARE\GarreZa Software\Paloma";

		/// <summary>
		/// No trial date yet; the installer's value present or not. Put back when disposed.
		/// </summary>
		static RegistrySnapshot Install(bool installerValue)
		{
			RegistrySnapshot saved = new RegistrySnapshot().Add(Registry.LocalMachine, APPID)
				.Add(Registry.LocalMachine, MACHINE).Add(Registry.CurrentUser, MACHINE);
			using (RegistryKey k = Registry.LocalMachine.CreateSubKey(APPID))
				foreach (string name in k.GetValueNames())
					k.DeleteValue(name);
			// An Expiry Days value of "14" sets the trial length checked below. DeleteValue with
			// false doesn't throw when the value is absent.
			using (RegistryKey k = Registry.LocalMachine.CreateSubKey(MACHINE))
				if (installerValue)
					k.SetValue("Expiry Days", "14");
				else
					k.DeleteValue("Expiry Days", false);
			return saved;
		}

		/// <summary>
		/// Runs the start-up check, choosing Try in the trial dialog; what it tells.
		/// </summary>
		static bool TryAtStart(out string daysText)
		{
			string shown = null;
			Timer timer = new Timer();
			timer.Interval = 100;
			// The WinForms timer ticks only while a message loop runs, such as the dialog's. It
			// reads the days label and the button text, then clicks the button; if no dialog
			// opens, daysText stays null.
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form is TrialTemplateForm)
					{
						timer.Stop();
						shown = form.Controls["lblYouHave"].Text + " / " + form.Controls["btnTry"].Text;
						((Button)form.Controls["btnTry"]).PerformClick();
					}
			};
			timer.Start();
			bool canRun = Config.LiveRoutines.CanRun(serial => true);
			daysText = shown;
			return canRun;
		}

		[Fact]
		public void FirstRunRecordsTheDateAndGivesFourteenDays()
		{
			using (Install(true))
			{
				string shown;
				Assert.True(TryAtStart(out shown));
				Assert.Equal("You have 14 evaluation days left. / Try", shown);
				// The first run records an installation date in the registry.
				Assert.True(new Protection("Paloma", "YOUR_SKU").IsInstallationDateOnReg);
				Assert.Equal(14, Config.LiveRoutines.TrialDaysLeft);
			}
		}

		[Fact]
		public void TrialOlderThanFourteenDaysCannotGoOn()
		{
			using (Install(true))
			{
				// A date 15 days back is one day past the fourteen-day trial, so the dialog
				// reports expiry, its button reads Exit and CanRun returns false.
				new Protection("Paloma", "YOUR_SKU").SaveInstallationDate(Dates.DateToString(DateTime.Today.AddDays(-15)));
				string shown;
				Assert.False(TryAtStart(out shown));
				Assert.Equal("Trial period expired. / Exit", shown);
			}
		}

		[Fact]
		public void NoDateAndNoInstallerValueIsExpired()
		{
			using (Install(false))
			{
				// Without the installer value and with no date, it isn't a first run, no days
				// remain and no date is recorded.
				Assert.False(new Protection("Paloma", "YOUR_SKU").IsFirstTimeRun());
				Assert.True(Config.LiveRoutines.TrialDaysLeft <= 0);
				Assert.False(new Protection("Paloma", "YOUR_SKU").IsInstallationDateOnReg);
			}
		}

		[Fact]
		public void RefusedSerialIsNotStored()
		{
			using (Install(true))
			{
				bool stored = false;
				LiveRoutine live = Config.LiveRoutines;
				Assert.Equal("Please enter a serial number.", live.Activate("Tester", string.Empty, serial => stored = true));
				// Refused serials of either shape give Strings.String1 and never reach the store
				// callback, so nothing is registered or saved.
				Assert.Equal(Strings.String1, live.Activate("Tester", "PALOMDB-1234-5678", serial => stored = true));
				Assert.Equal(Strings.String1, live.Activate("Tester", "OTHER-1234", serial => stored = true));
				Assert.False(stored);
				Assert.False(live.IsRegistered);
				Assert.Equal(string.Empty, new Paloma.RegistryOptions().SerialNumber);
			}
		}
	}
}
