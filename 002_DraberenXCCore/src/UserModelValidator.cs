/*
 * Validates user DTOs with FluentValidation rules grouped into named sets for login, email, two
 * registration steps, account creation and profile updates. The constructor registers each set
 * through RuleSet, and the composite methods reuse the per-field methods, so the same field rules
 * appear under several sets. Every rule sits in a named set, so callers choose a set by name
 * through Validate.
 */
using FluentValidation;
using SolteVan.Common.Models.DTO;
using System;

namespace Draberen.XC.Core
{
    public class UserModelValidator : AbstractValidator<UserModelDTO>
    {
        public const string RulesetLogin = "Login";
        public const string RulesetEmail = "Email";
        public const string RulesetUserRegistrationPrimary = "UserRegistrationFirst";
        public const string RulesetUserRegistrationSecondary = "UserRegistrationSecond";
        public const string RulesetCreateUser = "CreateUser";
        public const string RulesetUpdateUser = "UpdateUser";

        /// <summary>
        /// These are exclusive bounds for WeightRule, so 10 and 200 both fail.
        /// </summary>
        public const int MaxWeight = 200;
        public const int MinWeight = 10;

        public UserModelValidator()
        {
            RuleSet(RulesetLogin, LoginRule);
            RuleSet(RulesetEmail, EmailRule);
            RuleSet(RulesetUserRegistrationPrimary, UserRegistrationPrimaryRule);
            RuleSet(RulesetUserRegistrationSecondary, UserRegistrationSecondaryRule);
            RuleSet(RulesetCreateUser, CreateUserRule);
            RuleSet(RulesetUpdateUser, UpdateProfileRule);
        }

        public FluentValidation.Results.ValidationResult Validate(UserModelDTO userModel, string ruleName)
        {
            // Only rules registered under the given set name run, and rules in every other set are
            // skipped.
            var selector = new FluentValidation.Internal.RulesetValidatorSelector(new[] { ruleName });
            var context = new FluentValidation.ValidationContext<UserModelDTO>(userModel, new FluentValidation.Internal.PropertyChain(), selector);
            return Validate(context);
        }

        private void EmailRule()
        {
            RuleFor(x => x.Email).NotEmpty().EmailAddress();
        }

        private void NewPasswordRule()
        {
            // The length bounds are inclusive, so 8 and 20 characters pass while 7 and 21 fail.
            RuleFor(x => x.Password).NotEmpty().Length(8, 20);
        }

        private void LoginRule()
        {
            EmailRule();
            RuleFor(x => x.Password).NotEmpty();
        }

        private void UpdatePasswordRule()
        {
            // A null or empty password passes, and any other password must have 8 to 20
            // characters.
            RuleFor(x => x.Password).Length(8, 20).Unless(x => string.IsNullOrEmpty(x.Password));
        }


        private void FirstNameRule()
        {
            RuleFor(x => x.FirstName).NotEmpty();
        }

        private void LastNameRule()
        {
            RuleFor(x => x.LastName).NotEmpty();
        }

        private void BirthDateRule()
        {
            // DateTime.Now is read once, when the constructor registers this rule, so the upper
            // bound is the validator's creation time; both bounds are exclusive.
            RuleFor(x => x.BirthDate).GreaterThan(new DateTime(1900, 1, 1)).LessThan(DateTime.Now);
        }

        private void HeightRule()
        {
            // Both bounds are exclusive, so 50 and 240 fail while 51 and 239 pass.
            RuleFor(x => x.Height).LessThan(240).GreaterThan(50);
        }

        private void WeightRule()
        {
            RuleFor(x => x.Weight).LessThan(MaxWeight).GreaterThan(MinWeight);
        }

        private void UserRegistrationPrimaryRule()
        {
            FirstNameRule();
            LastNameRule();
            EmailRule();
            BirthDateRule();
        }

        private void UserRegistrationSecondaryRule()
        {
            NewPasswordRule();
            HeightRule();
            WeightRule();
        }

        private void CreateUserRule()
        {
            UserRegistrationPrimaryRule();
            UserRegistrationSecondaryRule();
        }

        private void UpdateProfileRule()
        {
            // Unlike CreateUserRule, the password is optional here, while height and weight are
            // still checked.
            UserRegistrationPrimaryRule();
            UpdatePasswordRule();
            HeightRule();
            WeightRule();
        }
    }
}
