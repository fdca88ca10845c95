using System;

namespace TalriZo.Utils
{
	/// <summary>
	/// Treats exceptions as equal by type and message, for example to group repeated errors.
	/// </summary>
	public static class ExceptionComparison
	{
		/// <summary>
		/// Compares the exception's type and message. Callstack is ignored.
		/// </summary>
		public static bool AreEquivalent(Exception a, Exception b) => a.GetType() == b.GetType() && string.Equals(a.Message, b.Message);

		/// <summary>
		/// Gets a hashcode based uniquely on the exception type and message.
		/// </summary>
		public static int GetHashCode(Exception ex)
		{
			unchecked
			{
				// 397 mixes the message hash before combining it with the type hash, so different
				// type and message pairs seldom give the same result.
				return ((ex.Message?.GetHashCode() ?? 0) * 397) ^ ex.GetType().GetHashCode();
			}
		}
	}
}
