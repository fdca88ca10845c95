namespace TalriZo.Errors
{
    /// <summary>
    /// Marks an exception that must never receive a description from the matcher collection.
    /// </summary>
    public interface IIgnoreDescriptionMatch
    {
    }
}
