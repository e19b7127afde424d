/*
 * Keyboard and look helpers the dialogs call from ProcessDialogKey and their Load handlers.
 */
using System.Windows.Forms;

namespace Pelmevia.Utility
{
	public static class UIHelpers
	{
		#region Keys

		/// <summary>
		/// Tab and Enter while no control of the dialog has the focus are dropped (keyData becomes
		/// Keys.None), so they cannot land in the wrong control. Enter in a single-line entry field
		/// moves on to the next control like Tab; on a button it stays Enter.
		/// </summary>
		public static void TabOrEnter(Control.ControlCollection controls, ref Keys keyData)
		{
			if (keyData != Keys.Tab && keyData != Keys.Enter)
			{
				return;
			}

			Control focused = FindFocused(controls);
			if (focused == null)
			{
				keyData = Keys.None;
			}
			else if (keyData == Keys.Enter && IsEntryField(focused))
			{
				keyData = Keys.Tab;
			}
		}

		private static Control FindFocused(Control.ControlCollection controls)
		{
			foreach (Control c in controls)
			{
				if (c.Focused)
				{
					return c;
				}
				if (c.ContainsFocus)
				{
					Control inner = FindFocused(c.Controls);
					return inner != null ? inner : c;
				}
			}
			return null;
		}

		private static bool IsEntryField(Control c)
		{
			TextBoxBase tb = c as TextBoxBase;
			if (tb != null)
			{
				return !tb.Multiline;
			}
			return c is ComboBox || c is UpDownBase || c is DateTimePicker || c is CheckBox || c is RadioButton;
		}

		#endregion Keys

		#region Look

		/// <summary>
		/// Sets FlatStyle.System on every button, check box, radio button, group box and label in
		/// the collection and below it.
		/// </summary>
		public static void SetFlatStyleToSystem(Control.ControlCollection controls)
		{
			foreach (Control c in controls)
			{
				if (c is ButtonBase)
				{
					((ButtonBase)c).FlatStyle = FlatStyle.System;
				}
				else if (c is GroupBox)
				{
					((GroupBox)c).FlatStyle = FlatStyle.System;
				}
				else if (c is Label)
				{
					((Label)c).FlatStyle = FlatStyle.System;
				}
				SetFlatStyleToSystem(c.Controls);
			}
		}

		#endregion Look
	}
}
