/*
 * Validates grind DTOs and limits the name to fifty characters.
 */
using FluentValidation;
using SolteVan.Common.Models.DTO;

namespace Draberen.XC.Core
{
    public class GrindModelDTOValidator : AbstractValidator<GrindDTO>
    {
        public GrindModelDTOValidator()
        {
            // Empty names pass, and a 51-character name fails.
            RuleFor(x => x.Name).Length(0, 50);
        }
    }
}
