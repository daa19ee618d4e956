/*
 * Declares three delegate types that take no arguments and return nothing.
 */
namespace XQPlugins
{
    public delegate void VedioSuccessFunDelegate();
    public delegate void VedioFailFuncDelegate();
    public delegate void InsertFinishFuncDelegate();
}
