/*
 * Ties a fixed description to a regex matcher, so any exception the matcher accepts gets that
 * description. IsMatch rejects null and defers to the matcher, which also searches inner
 * exceptions.
 */
using System;

namespace TalriZo.Errors
{
    public class ErrorDescriptionMatcher
    {
        public ErrorDescriptionMatcher(ErrorDescription description, ErrorRegexMatcher matcher)
        {
            Description = description ?? throw new ArgumentNullException(nameof(description));
            Matcher = matcher ?? throw new ArgumentNullException(nameof(matcher));
        }

        public ErrorDescription Description { get; }
        public ErrorRegexMatcher Matcher { get; }

        public bool IsMatch(Exception ex)
        {
            if (ex == null)
                throw new ArgumentNullException(nameof(ex));

            return Matcher.IsMatch(ex);
        }
    }
}
