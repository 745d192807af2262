// Stand-in for the maker's Validations library: a WPF rule for a number in a range.
using System.Globalization;
using System.Windows.Controls;

namespace Validations
{
    public class RangeValidationRule : ValidationRule
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double number;
            if (!double.TryParse(value as string, NumberStyles.Float, cultureInfo, out number) || number < Minimum || number > Maximum)
                return new ValidationResult(false, string.Format(cultureInfo, "A number from {0} to {1}", Minimum, Maximum));
            return ValidationResult.ValidResult;
        }
    }
}
