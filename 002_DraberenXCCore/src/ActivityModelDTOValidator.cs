/*
 * Validates bindable activity models with FluentValidation by capping the activity name's length.
 */
using FluentValidation;
using Draberen.XC.Core.Models;
using SolteVan.Common.Models.DTO;

namespace Draberen.XC.Core
{
    public class ActivityModelDTOValidator : AbstractValidator<BindableActivityModel>
    {
        public ActivityModelDTOValidator()
        {
            // Empty names pass, and a 101-character name fails.
            RuleFor(x => x.ActivityName).Length(0, 100);
        }
    }
}
