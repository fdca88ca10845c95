/*
 * An ordered list of description matchers that chooses the description to show for an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalriZo.Common;

namespace TalriZo.Errors
{
    public class ErrorDescriptionMatcherCollection : System.Collections.ObjectModel.Collection<ErrorDescriptionMatcher>
    {
        public ErrorDescriptionMatcherCollection()
        {
        }

        public ErrorDescriptionMatcherCollection(IEnumerable<ErrorDescriptionMatcher> matchers)
        {
            this.AddRange(matchers);
        }

        public ErrorDescription FindDescription(Exception exception)
        {
            // Exceptions that implement IIgnoreDescriptionMatch get no description, whatever the
            // matchers hold.
            if (exception is IIgnoreDescriptionMatch)
            {
                return null;
            }
            
            // Matchers are tried in insertion order and the first match wins. With no match, or an
            // empty collection, the result is null.
            return this
                .Where(t => t.IsMatch(exception))
                .Select(t => t.Description)
                .FirstOrDefault();
        }
    }
}
