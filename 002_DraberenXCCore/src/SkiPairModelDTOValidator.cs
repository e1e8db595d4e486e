/*
 * Declares a validator for ski pair DTOs with no rules, so validating an instance reports no
 * errors.
 */
using FluentValidation;
using SolteVan.Common.Models.DTO;

namespace Draberen.XC.Core
{
    public class SkiPairModelDTOValidator : AbstractValidator<SkiPairModelDTO>
    {
        public SkiPairModelDTOValidator()
        {
        }
    }
}
