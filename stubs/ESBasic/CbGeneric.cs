// Stand-in for the ESBasic library, which no package registry serves: only what this program calls.

namespace ESBasic
{
    /// <summary>
    /// A callback without arguments.
    /// </summary>
    public delegate void CbGeneric();

    /// <summary>
    /// A callback with one argument.
    /// </summary>
    public delegate void CbGeneric<T>(T arg);
}
