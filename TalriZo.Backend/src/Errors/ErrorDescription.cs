/*
 * Holds a title and two subtitle lines that describe an error, and derives a default description
 * from an exception's type name and message.
 */
using System;
using TalriZo.Utils;

namespace TalriZo.Errors
{
    public class ErrorDescription
    {
        public ErrorDescription(string title, string subtitle1, string subtitle2)
        {
            Title = title;
            Subtitle1 = subtitle1;
            Subtitle2 = subtitle2;
        }

        public string Title { get; }
        public string Subtitle1 { get; }
        public string Subtitle2 { get; }

        public static ErrorDescription From(Exception ex)
        {
            if (ex == null)
                throw new ArgumentNullException(nameof(ex));

            // The short type name is the title unless FindUpMostMessage yields null or whitespace.
            // Then the title becomes a sentence instead: an InvalidOperationException with a blank
            // message gives "An error of type InvalidOperationException occurred".
            string title = ex.GetType().Name;

            string firstSubtitle = ex.FindUpMostMessage();
            if (string.IsNullOrWhiteSpace(firstSubtitle))
            {
                title = $"An error of type {ex.GetType().Name} occurred";
            }

            return new ErrorDescription(title, firstSubtitle, "");
        }
    }
}
