/*
 * Row-level rule that gathers the IDataErrorInfo.Error text of every item in a binding group into
 * one message and fails validation if any item reports an error.
 */
using System.Linq;
using System.Text;
using System.Windows.Controls;

namespace AnimalsModule.ValidationRules
{
    public class RowValidationRules : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // A value that is not a BindingGroup throws InvalidCastException here.
            System.Windows.Data.BindingGroup bindingGroup = (System.Windows.Data.BindingGroup)value;
            StringBuilder error = null;

            foreach (object item in bindingGroup.Items)
            {
                System.ComponentModel.IDataErrorInfo dataError = item as System.ComponentModel.IDataErrorInfo;
                // Items without IDataErrorInfo, or with a null or empty Error, add nothing.
                if (dataError != null)
                {
                    if (!string.IsNullOrEmpty(dataError.Error))
                    {
                        if (error == null) // first one found. start error message
                            error = new StringBuilder();
                        // Two items with errors "A" and "B" give the message "A, B"; one item
                        // gives just "A".
                        error.Append((error.Length > 0 ? ", " : "") + dataError.Error);
                    }
                }
            }

            if (error != null)
                return new ValidationResult(false, error.ToString());
            return ValidationResult.ValidResult;
        }
    }
}
