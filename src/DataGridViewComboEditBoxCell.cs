/*
 * Lets a grid combo cell take typed values as well as picks from its list, with input rules for
 * four rows. InitializeEditingControl makes the grid's shared editing combo box editable and hooks
 * two static handlers. comboBox_KeyPress filters keys as they are typed. comboBox_Validating
 * checks the finished text and stores it as the cell value when it passes. GetFormattedValue
 * repeats the same checks and adds a passing value to Items. Only the 波特率, 文件新建方式, 保存文件前缀 and
 * 记录频率间隔_ms rows of Table_Rows get rules; other rows behave like a plain combo cell with free
 * typing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace 数据记录仪配置工具
{
    /// <summary>
    /// Grids get cells of this type through the CellTemplate set by DataGridViewComboEditBoxColumn.
    /// </summary>
    public class DataGridViewComboEditBoxCell : DataGridViewComboBoxCell
    {
        /// <summary>
        /// Runs each time the grid starts editing a cell of this type. The base call prepares the
        /// grid's editing control first, and the rest then adjusts that control.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The grid reuses one editing control for its cells. The handlers are static and
            // removed before they are added, so each stays attached once however many cells are
            // edited.
            ComboBox cb = (ComboBox)this.DataGridView.EditingControl;
            if (cb != null)
            {
                // DropDown style makes the text part editable, so values that are not in Items can
                // be typed.
                cb.DropDownStyle = ComboBoxStyle.DropDown;
                // While the user types, SuggestAppend offers and completes matches from the
                // current Items.
                cb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                cb.Validating -= new CancelEventHandler(comboBox_Validating);
                cb.Validating += new CancelEventHandler(comboBox_Validating);
                cb.KeyPress -= new KeyPressEventHandler(comboBox_KeyPress);
                cb.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);// 限制输入条件
            }
        }

        /// <summary>
        /// Runs when the grid needs display text for a value. The value is added to Items only if
        /// it is non-blank, not already listed, on one of the four rule rows, and passes that row's
        /// check. Every path ends in the base call, including a failed check or an exception such
        /// as a non-string value failing the cast. The base call then formats with the possibly
        /// enlarged Items.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            try
            {
                // 添加规则，控制输入的条件
                if (value != null && value.ToString().Trim() != String.Empty)
                {
                    // Typed values that pass the checks are added to Items so the base combo cell
                    // accepts them instead of raising a data error.
                    if (Items.IndexOf(value) == -1)
                    {
                        if (rowIndex == (int)Table_Rows.波特率 || rowIndex == (int)Table_Rows.文件新建方式 || rowIndex == (int)Table_Rows.保存文件前缀 || rowIndex == (int)Table_Rows.记录频率间隔_ms)
                        {
                            switch (rowIndex)
                            {
                                case (int)Table_Rows.波特率:
                                    // IsDigital runs before Parse, so Parse only ever sees ASCII
                                    // digits.
                                    if (!IsDigital((string)value)) return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                                    // Example: "9600" lies within 4800..921600 and is added.
                                    // "2400" is passed to the base call without being added.
                                    if (UInt32.Parse((string)value) < 4800 || UInt32.Parse((string)value) > 921600) return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                                    break;
                                case (int)Table_Rows.文件新建方式:
                                    if (!IsDigital((string)value)) return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                                    break;
                                case (int)Table_Rows.保存文件前缀:
                                    if (!IsLegalCharacter((string)value)) return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                                    break;
                                case (int)Table_Rows.记录频率间隔_ms:
                                    if (!IsDigital((string)value)) return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                                    // Example: "500" is below 1000 and stays out of Items, while
                                    // "1000" and "60000" are added.
                                    if (UInt32.Parse((string)value) < 1000 || UInt32.Parse((string)value) > 2147483648) return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                                    break;
                                default:
                                    return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);                                    
                            }
                            // Once a value is added, later calls find it through IndexOf and skip
                            // the checks.
                            Items.Add(value);
                        }
                    }
                }
            }
            catch (Exception ex) { }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
        /// <summary>
        /// 制动输入的文本框检查事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void comboBox_Validating(object sender, CancelEventArgs e)
        {

            // sender is the grid's combo editing control, so the row being edited is read from
            // EditingControlRowIndex.
            DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl = (DataGridViewComboBoxEditingControl)sender;
            // Blank text is never stored here.
            if (dataGridViewComboBoxEditingControl.Text.Trim() == String.Empty) return;
            DataGridView dataGridView = dataGridViewComboBoxEditingControl.EditingControlDataGridView;

            string valueToFind = dataGridViewComboBoxEditingControl.Text;
            // Only text that is not yet in the list is checked and stored.
            if (dataGridViewComboBoxEditingControl.Items.IndexOf(valueToFind) == -1)
            {
                if (dataGridViewComboBoxEditingControl.EditingControlRowIndex != (int)Table_Rows.波特率 &&
                    dataGridViewComboBoxEditingControl.EditingControlRowIndex != (int)Table_Rows.文件新建方式 &&
                    dataGridViewComboBoxEditingControl.EditingControlRowIndex != (int)Table_Rows.保存文件前缀 &&
                    dataGridViewComboBoxEditingControl.EditingControlRowIndex != (int)Table_Rows.记录频率间隔_ms)

                {
                    // Rows without a rule get no free-text handling here.
                    return;
                }
                switch (dataGridViewComboBoxEditingControl.EditingControlRowIndex)
                {
                    case ((int)Table_Rows.波特率):
                        if (!IsDigital(valueToFind)) return;
                        // Uses the same limits as GetFormattedValue, 4800 to 921600 inclusive.
                        if (UInt32.Parse(valueToFind) < 4800 || UInt32.Parse(valueToFind) > 921600) return;
                        break;
                    case ((int)Table_Rows.文件新建方式):
                        if (!IsDigital(valueToFind)) return;
                        break;
                    case ((int)Table_Rows.保存文件前缀):
                        if (!IsLegalCharacter(valueToFind)) return;
                        break;
                    case ((int)Table_Rows.记录频率间隔_ms):
                        if (!IsDigital(valueToFind)) return;
                        if (UInt32.Parse(valueToFind) < 1000 || UInt32.Parse(valueToFind) > 2147483648) return;
                        break;
                    default:
                        return;
                }
                // Writes the typed text straight into the current cell. When the grid formats that
                // value, GetFormattedValue applies the same checks and adds it to Items.
                dataGridView.CurrentCell.Value = valueToFind;
            }
        }
        /// <summary>
        /// 控制输入的数据为数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Runs for every key pressed in the shared editing control, whatever row is being
            // edited.
            DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl = (DataGridViewComboBoxEditingControl)sender;
            if (dataGridViewComboBoxEditingControl.EditingControlRowIndex == (int)Table_Rows.波特率
                || dataGridViewComboBoxEditingControl.EditingControlRowIndex == (int)Table_Rows.记录频率间隔_ms)
            {
                // 限制输入条件为 0--9的数字,波特率,记录频率间隔限制长度为9个字符.
                dataGridViewComboBoxEditingControl.MaxLength = 9;
                // Key code 8 is Backspace, so deleting still works. Any other key that is not 0 to
                // 9 is swallowed by setting Handled.
                if (e.KeyChar != 8 && (e.KeyChar < '0' || e.KeyChar > '9'))
                {
                    e.Handled = true;
                    // The return is needed: without it, the else at the end would reset Handled to
                    // false and let the key through.
                    return;
                }
            }
            // Reached by digits or Backspace on the two numeric rows, or by any key on other rows.
            // The final else lets all of those through.
            if (dataGridViewComboBoxEditingControl.EditingControlRowIndex == (int)Table_Rows.保存文件前缀)
            {
                dataGridViewComboBoxEditingControl.MaxLength = 32;
                // This only filters typed keys; pasted text is checked later by IsLegalCharacter.
                if (Char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '\b' || e.KeyChar == '-' || e.KeyChar == '_')
                {
                    e.Handled = false;
                    // 限制输入条件为 0--9的数字,a-z,A-Z的字母 ‘-’ '_' 
                    // 这个工具只允许输入大小写字母，数字，长度不超过32个字符
                }
                else
                    e.Handled = true;
            }
            else
                e.Handled = false;
        }
        /// <summary>
        /// 判断输入是不是数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        static bool IsDigital(string str)
        {
            // An empty string is not a number. Otherwise every character must be an ASCII digit,
            // so signs, spaces and full-width digits fail. Example: "9600" is true, while "96 00"
            // and "-1" are false.
            if (str.Length < 1)
            {
                return false;
            }
            for (int i = 0; i < str.Length; i++)
            {
                if (!"0123456789".Contains(str.Substring(i, 1)))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 判断输入是不是字母
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        bool IsZimu(string str)
        {
            // True only for a non-empty string made entirely of ASCII letters, in either case,
            // because each character is lowered before the lookup.
            if (str.Length < 1)
            {
                return false;
            }
            for (int i = 0; i < str.Length; i++)
            {
                if (!"abcdefghijklmnopqrstuvwxyz".Contains(str.Substring(i, 1).ToLower()))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 判断是否包含非法字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        static bool IsLegalCharacter(string str)
        {
            // An empty string fails. Each character, after lowering, must be an ASCII letter, a
            // digit, '_' or '-'. Example: "Log_01" passes, while "log 01" and "日志" fail.
            if (str.Length < 1)
            {
                return false;
            }
            for (int i = 0; i < str.Length; i++)
            {
                if (!("0123456789abcdefghijklmnopqrstuvwxyz_-".Contains(str.Substring(i, 1).ToLower())))
                    return false;
            }
            return true;
        }
    }
}
