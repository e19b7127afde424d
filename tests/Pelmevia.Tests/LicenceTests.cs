/*
 * The licence check as MainForm sets it up: the 30-day demo period counted from the first start,
 * and nothing else that passes it. Each test keeps its dates and key under keys of its own.
 */
using System;
using Microsoft.Win32;
using Pelmevia.Utility.PelmeviaLicenseKey;
using Xunit;

namespace Pelmevia.Tests
{
	public class LicenceTests : IDisposable
	{
		private readonly string m_sTimeoutLocation = @"CLSID\{" + Guid.NewGuid().ToString().ToUpper() + "}";
		private readonly string m_sLicRegKey = @"SOFTWARE\Pelmevia Technologies\Tests\" + Guid.NewGuid().ToString("N");

		public void Dispose()
		{
			Registry.ClassesRoot.DeleteSubKeyTree(m_sTimeoutLocation, false);
			Registry.LocalMachine.DeleteSubKeyTree(m_sLicRegKey, false);
		}

		private PelmeviaKeyProcessor NewProcessor()
		{
			PelmeviaKeyProcessor kp = new PelmeviaKeyProcessor();
			kp.SetWebPage(@"www.labelvendor.example");
			kp.SetLicRegKey(m_sLicRegKey);
			kp.SetRegKeyValueName("License");
			kp.SetAlgorithmId(6);
			kp.SetValidProductIds(38, 39);
			kp.SetDemoDaysGracePeriod(30);
			kp.SetTimeoutLocation(m_sTimeoutLocation);
			return kp;
		}

		private void SetStart(string sValueName, DateTime dtWhen)
		{
			using (RegistryKey oKey = Registry.ClassesRoot.CreateSubKey(m_sTimeoutLocation))
			{
				oKey.SetValue(sValueName, dtWhen.Ticks.ToString());
			}
		}

		[Fact]
		public void TheDemoRunsFromTheFirstStartAndTheProgramIsRefusedOnceThirtyDaysHavePassed()
		{
			PelmeviaKeyProcessor kp = NewProcessor();
			kp.UpdateTimeout();
			Assert.True(kp.ProcessKey());

			SetStart("ABC", DateTime.Now.AddDays(-29));
			kp.UpdateTimeout();
			Assert.True(kp.ProcessKey());

			SetStart("ABC", DateTime.Now.AddDays(-31));
			NewProcessor().UpdateTimeout();
			Assert.False(NewProcessor().ProcessKey());
		}

		[Fact]
		public void AStoredKeyDoesNotPassAndTurningTheClockBackGainsNoDays()
		{
			using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(m_sLicRegKey))
			{
				oKey.SetValue("License", "ABCD-1234-EFGH-5678");
			}
			SetStart("ABC", DateTime.Now.AddDays(-28));
			// The latest start lies three days ahead: the clock has been turned back since.
			SetStart("CBA", DateTime.Now.AddDays(3));

			PelmeviaKeyProcessor kp = NewProcessor();
			kp.UpdateTimeout();
			Assert.False(kp.ProcessKey());
		}

		[Fact]
		public void WithoutARecordedFirstStartNothingPasses()
		{
			Assert.False(NewProcessor().ProcessKey());
		}
	}
}
