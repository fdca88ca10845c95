/*
 * Two-valued registry scope: User or Machine.
 */
namespace TalriZo.Registry {

    public enum RegistryKeyScope {
        User,
        Machine
    }
}
