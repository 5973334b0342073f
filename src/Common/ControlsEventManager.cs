using System;
using System.Globalization;
using System.Windows.Forms;

namespace BrisaLix.Common
{
    /// <summary>
    /// Provides control event management functionality.
    /// </summary>
    public static class ControlsEventManager
    {
        /// <summary>
        /// Handles the KeyPress event for a TextBox to allow only decimal input.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The KeyPressEventArgs instance containing the event data.</param>
        public static void txtDecimal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Throws InvalidCastException if this handler is wired to anything other than a
            // TextBox.
            TextBox textBox = (TextBox)sender;

            // Allow control characters (like Backspace) and decimal point
            if (Char.IsControl(e.KeyChar))
            {
                // If the key is not Backspace, Enter, or Tab, suppress it
                if (e.KeyChar != (char)Keys.Back && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Tab)
                {
                    // Suppresses every other control character; Backspace, Enter and Tab still
                    // reach the box.
                    e.Handled = true;
                }
                // Allow the command keys
                else
                {
                }
            }
            else
            {
                // Allow digits and one decimal point
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                {
                    // Only digits and '.' get through, so a minus sign, a comma separator or a
                    // space can never be typed.
                    e.Handled = true;
                }
                else if (e.KeyChar == '.' && textBox.Text.IndexOf('.') > -1)
                {
                    // Second dot is refused, but the check reads the whole text, so it also blocks
                    // a dot when one is already present elsewhere, whatever the caret position.
                    e.Handled = true;
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Same rules as txtDecimal_KeyPress, plus a cap of 100 on the resulting value.
        /// </summary>
        public static void txtPercentage_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            // Allow control characters (like Backspace) and decimal point
            if (char.IsControl(e.KeyChar))
            {
                // If the key is not Backspace, Enter, or Tab, suppress it
                if (e.KeyChar != (char)Keys.Back && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Tab)
                {
                    e.Handled = true;
                }
                else
                {
                }
            }
            else
            {
                // Allow digits and one decimal point
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else if (e.KeyChar == '.' && textBox.Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                }
                else
                {
                    // Check if the input value is greater than 100. The key replaces the selection
                    // at the caret, so "10.5" with the caret after "10" and "5" typed tests "105.5".
                    string newValue = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, e.KeyChar.ToString());
                    if (decimal.TryParse(newValue, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) && result > 100)
                    {
                        // Refuses the key only when the value would exceed 100; exactly 100 is
                        // allowed, e.g. "10" followed by "0".
                        e.Handled = true;
                    }
                    else
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Normalizes on focus loss: "12.5" becomes "12.50", "7" stays "7"; text that does not
        /// parse is left unchanged. The boxes take "." as the decimal point in every culture.
        /// </summary>
        public static void txtDecimal_Leave(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            if (decimal.TryParse(textBox.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value))
            {
                if (textBox.Text.Contains("."))
                {
                    // Format "0.00" rounds to two places, e.g. "3.456" becomes "3.46".
                    textBox.Text = value.ToString("0.00", CultureInfo.InvariantCulture);
                }
                else
                {
                    // Text without a dot parses to a whole number, of any length.
                    textBox.Text = value.ToString(CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
