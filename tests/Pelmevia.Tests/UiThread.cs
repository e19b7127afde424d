/*
 * Runs a piece of a test on a thread of its own with a forms message loop, as the
 * program's forms need, and hands back what it threw.
 */
using System;
using System.Threading;

namespace Pelmevia.Tests
{
	public static class UiThread
	{
		public static void Run(Action oAction)
		{
			Exception oError = null;
			Thread oThread = new Thread(() =>
			{
				try
				{
					oAction();
				}
				catch (Exception ex)
				{
					oError = ex;
				}
			});
			oThread.IsBackground = true;
			oThread.SetApartmentState(ApartmentState.STA);
			oThread.Start();
			if (!oThread.Join(TimeSpan.FromMinutes(2)))
			{
				throw new TimeoutException("The forms did not finish within 2 minutes.");
			}
			if (oError != null)
			{
				throw new Exception(oError.Message, oError);
			}
		}
	}
}
