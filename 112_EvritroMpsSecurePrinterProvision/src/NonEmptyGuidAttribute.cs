/*
 * Rejects Guid.Empty for properties typed as Guid or string, and rejects strings that do not parse
 * as a Guid. Null values and values of any other type pass unchecked.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Evritro.Mps.Secure.Printer.Provisioning
{
    /// <summary>
    /// Defines a validating attribute for <see cref="Guid"/> properties with <see cref="string"/> type.
    /// Except <see cref="Guid.Empty"/> from the valid values.
    /// </summary>
    public class NonEmptyGuidAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value == null)
            {
                return ValidationResult.Success;
            }

            // Values of any type other than string or Guid pass, so only these two types are ever
            // checked.
            if (!(value is string || value is Guid))
            {
                return ValidationResult.Success;
            }

            // A boxed Guid is used as is. For a string, TryParse overwrites guidObj, so "abc"
            // fails to parse and gets the compatibility error.
            Guid guidObj = value is Guid ? (Guid)value : Guid.Empty;
            string guidStr = value as string;
            if (guidStr != null && !Guid.TryParse(guidStr, out guidObj))
            {
                return new ValidationResult("The value is not compatible with Guid type");
            }

            if (guidObj != Guid.Empty)
            {
                return ValidationResult.Success;
            }
            else
            {
                return new ValidationResult("Value cannot be empty");
            }
        }
    }
}
