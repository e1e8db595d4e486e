/*
 * Tests account flows by running the app on the host through HostSession. Each test first seeds
 * users or ski pairs on the replacement server directly. It then feeds a fresh host process a
 * script of UI commands and asserts on the host's text output and on the server requests logged
 * during that run. The After helper cuts the output down to what followed a command, so a check
 * applies to the screen after that step. The second class tests the user validator's rulesets and
 * the password hash in-process, with no host.
 */
using System;
using System.Linq;
using Draberen.XC.Core;
using SolteVan.Common;
using SolteVan.Common.Models.DTO;
using Xunit;

namespace DraberenXC.Tests
{
    /// <summary>
    /// The "Host" collection runs these tests one after another with the other host tests. Users
    /// persist on the shared server between runs, so each test registers its own email to avoid
    /// clashing with the others.
    /// </summary>
    [Collection("Host")]
    public class AccountTests
    {
        /// <summary>
        /// Returns everything from the last echo of the command to the end of the output. It uses
        /// LastIndexOf, so a command that appears more than once in a script, such as "press OK",
        /// matches its final use. If the command never appears, the index is -1 and Substring
        /// throws.
        /// </summary>
        private static string After(string output, string command)
        {
            // Ordinal comparison matches the echoed text character by character, with no culture
            // rules.
            return output.Substring(output.LastIndexOf("> " + command, StringComparison.Ordinal));
        }

        [Fact]
        public void RegisteredUserLogsInAndSeesTheirSkis()
        {
            HostSession.RegisterUser("start@example.com", "secret123");
            // The pair is seeded before the host starts, so the ski list loaded at login already
            // contains it.
            HostSession.AddSkiPair("start@example.com", "secret123", "E0147F360C8F6642");

            var (output, _) = HostSession.Run(HostSession.LogIn("start@example.com", "secret123"));

            // Only the output after the login press is checked: once logged in, the first-open
            // prompt must not come back.
            Assert.DoesNotContain("dialog \"Log in or register\"", After(output, "press Log in"));
            // The welcome uses the names RegisterUser gives every seeded user, not the email.
            Assert.Contains("toast: Welcome Kari Nordmann", output);
            // Only the start of the second column is matched, so the rest of that cell can vary.
            Assert.Contains("[0] \"Race Classic\" | \"40213_07", output);
        }

        [Fact]
        public void LogInWithNoEmailSendsNothingAndAWrongPasswordIsTold()
        {
            HostSession.RegisterUser("j7-wrong@example.com", "secret123");

            // The first OK is pressed with empty fields and the second dismisses the validation
            // dialog. The typed password then differs from the registered one in its last digit.
            var (output, requests) = HostSession.Run("press Log in", "press OK", "press OK", "type email j7-wrong@example.com", "type password secret124", "press OK");

            Assert.Contains("== dialog\n  'Email' must not be empty.", output);
            // Exactly one user lookup reaches the server. The empty-email attempt is stopped by
            // validation before any request, so only the wrong-password attempt is sent.
            Assert.Single(requests, r => r.StartsWith("GET /api/user/get"));
            // Searched only after the password was typed, so this failure dialog belongs to the
            // second attempt.
            Assert.Contains("== dialog \"Login failed.\"\n  Please check username and password", After(output, "type password"));
            Assert.DoesNotContain("toast: Welcome", output);
        }

        [Fact]
        public void NewUserRegistersInTwoStepsAndCanLogIn()
        {
            // Page one takes the names, email and birth date (set through a date dialog closed
            // with Done). Next opens page two for the password, its retype, height and weight.
            var (output, requests) = HostSession.Run(
                "press Register", "type firstname Ola", "type lastname Hansen", "type edit_email j7-new@example.com",
                "tap edit_birthdate", "type date_entry 1985-03-04", "press Done", "press Next",
                "type password secret123", "type password_retyped secret123", "type height 180", "type weight 75", "press OK");

            Assert.DoesNotContain("dialog \"Log in or register\"", After(output, "press Register"));
            Assert.Contains("POST /api/user/post 200", requests);
            Assert.Contains("toast: Welcome Ola Hansen", output);
            // A second host run, with a new empty data folder, logs in with the new credentials.
            // This shows the user was created on the server and not only on the phone.
            Assert.Contains("toast: Welcome Ola Hansen", HostSession.Run(HostSession.LogIn("j7-new@example.com", "secret123")).Output);
        }

        [Fact]
        public void RegistrationWithPasswordsThatDifferIsToldAndCreatesTheUserOnlyOnceTheyMatch()
        {
            // The first OK is pressed with mismatched passwords and the second dismisses the
            // dialog. The retype is then corrected to match, and the last OK submits.
            var (output, requests) = HostSession.Run(
                "press Register", "type firstname Ola", "type lastname Hansen", "type edit_email j18-retyped@example.com", "press Next",
                "type password skiforeren7", "type password_retyped skiforeren8", "press OK", "press OK", "type password_retyped skiforeren7", "press OK");

            Assert.Contains("== dialog \"Password\"\n  The passwords entered does not match", After(output, "type password_retyped skiforeren8"));
            // Compared with a one-item sequence: the mismatched attempt sent no create request,
            // and the matching one sent exactly one, which succeeded.
            Assert.Equal(new[] { "POST /api/user/post 200" }, requests.Where(r => r.StartsWith("POST /api/user/post")));
            Assert.Contains("toast: Welcome Ola Hansen", After(output, "type password_retyped skiforeren7"));
        }

        [Fact]
        public void RegistrationStopsAtAnInvalidFirstStepAndTellsWhyTheServerRefused()
        {
            // Pre-registers the email so the server refuses the later registration as a duplicate.
            HostSession.RegisterUser("j7-taken@example.com", "secret123");

            // The first Next is pressed with every field empty. The OK after it dismisses the
            // validation dialog before the fields are filled.
            var (output, requests) = HostSession.Run(
                "press Register", "press Next", "press OK", "type firstname Ola", "type lastname Hansen", "type edit_email j7-taken@example.com",
                "press Next", "type password secret123", "type password_retyped secret123", "press OK");

            // IndexOf takes the first Next, the one pressed with empty fields, where After would
            // take the last.
            var firstNext = output.Substring(output.IndexOf("> press Next", StringComparison.Ordinal));
            Assert.Contains("== dialog\n  Validation error: 'First Name' must not be empty.", firstNext);
            // Up to the OK that dismisses the dialog, no #password field was rendered, so the
            // invalid first page did not advance to the second.
            Assert.DoesNotContain("#password", firstNext.Substring(0, firstNext.IndexOf("> press OK", StringComparison.Ordinal)));
            Assert.Contains("POST /api/user/post 400", requests);
            // The server's 400 refusal message is shown to the user after the second page is
            // submitted.
            Assert.Contains("== dialog\n  A user with e-mail 'j7-taken@example.com' already exists.", After(output, "type password"));
        }

        [Fact]
        public void PasswordResetTellsAnUnknownEmailFromARegisteredOne()
        {
            HostSession.RegisterUser("j7-reset@example.com", "secret123");

            var (output, requests) = HostSession.Run(
                "press Log in", "tap forgottenPassword", "type edit_email nobody@example.com", "press Ok", "press OK",
                "type edit_email j7-reset@example.com", "press Ok", "press OK");

            Assert.Contains("E-mail address not registered in system", output);
            Assert.Contains("Reset password request sent successfully", output);
            // Both attempts reach the server with status 200. The unknown email is told apart by
            // the message in the response, not by the HTTP status.
            Assert.Equal(2, requests.Count(r => r.StartsWith("GET /api/user/forgotpassword 200")));
            // The last OK closes the second result. The forgot-password dialog is gone and the
            // login dialog is shown again.
            var closed = After(output, "press OK");
            Assert.DoesNotContain("dialog \"Forgot password\"", closed);
            Assert.Contains("dialog \"Log in\"", closed);
        }

        [Fact]
        public void UserEditsTheirProfileAndSeesItAfterLoggingInAgain()
        {
            // The returned id is kept to match the path of the profile update request.
            var id = HostSession.RegisterUser("j7-profile@example.com", "secret123");

            var (_, requests) = HostSession.Run(HostSession.LogIn("j7-profile@example.com", "secret123")
                .Concat(new[] { "tap userinfo", "type firstname Olav", "type weight 80", "tap profile_save_button", "sleep 300" }).ToArray());
            // A second run with a fresh data folder logs in again, so the profile shown must come
            // from the server.
            var (output, _) = HostSession.Run(HostSession.LogIn("j7-profile@example.com", "secret123").Append("tap userinfo").ToArray());

            Assert.Contains("PUT /api/user/put/" + id + " 200", requests);
            // The first name was edited and the last name still comes from RegisterUser.
            Assert.Contains("toast: Welcome Olav Nordmann", output);
            Assert.Contains("EditText #weight \"80\"", output);
        }
    }

    /// <summary>
    /// Not in a collection: these checks use neither the host nor the Mvx container.
    /// </summary>
    public class UserRuleTests
    {
        [Fact]
        public void PasswordIsRequiredOnRegistrationButOptionalOnUpdateAndBodyBoundsAreExclusive()
        {
            var validator = new UserModelValidator();
            // Height 239 and weight 11 sit just inside the bounds that the later steps cross.
            var user = new UserModelDTO
            {
                FirstName = "Kari", LastName = "Nordmann", Email = "kari@example.com", BirthDate = new DateTime(1990, 5, 1), Height = 239, Weight = 11
            };

            // With no password set, the update ruleset accepts the user, while the second
            // registration step and login reject it.
            Assert.True(validator.Validate(user, UserModelValidator.RulesetUpdateUser).IsValid);
            Assert.False(validator.Validate(user, UserModelValidator.RulesetUserRegistrationSecondary).IsValid);
            Assert.False(validator.Validate(user, UserModelValidator.RulesetLogin).IsValid);
            user.Password = "1234567";
            // A 7-character password fails even under update: it is optional only when absent. At
            // 8 characters it passes.
            Assert.False(validator.Validate(user, UserModelValidator.RulesetUpdateUser).IsValid);
            user.Password = "12345678";
            Assert.True(validator.Validate(user, UserModelValidator.RulesetUserRegistrationSecondary).IsValid);
            // Height 240 fails where 239 passed, so 240 is excluded from the valid range.
            user.Height = 240;
            Assert.False(validator.Validate(user, UserModelValidator.RulesetUserRegistrationSecondary).IsValid);
            user.Height = 180;
            // Height goes back to a valid value so that only the weight can fail. Weight 10 fails
            // where 11 passed.
            user.Weight = 10;
            Assert.False(validator.Validate(user, UserModelValidator.RulesetCreateUser).IsValid);
            // A birth date one day in the future fails the first registration step.
            user.BirthDate = DateTime.Now.AddDays(1);
            Assert.False(validator.Validate(user, UserModelValidator.RulesetUserRegistrationPrimary).IsValid);
        }

        [Fact]
        public void PasswordsWithLettersOutsideAsciiThatDifferInTheirLastCharactersHashApart()
        {
            // Same email and non-ASCII letters early in both passwords; the passwords differ only
            // in their last two digits, and the hashes must still differ.
            Assert.NotEqual(Encryption.HashPassword("blåbær12", "per@example.com"), Encryption.HashPassword("blåbær99", "per@example.com"));
        }
    }
}
