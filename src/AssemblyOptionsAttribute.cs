/*
 * Assembly-level attribute holding two flags: the constructor argument, returned by GetActive, and
 * a second flag that starts true and is changed only through SetDefault.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple=false, Inherited=false)]
[System.Runtime.InteropServices.ComVisibleAttribute(true)]
sealed class AssemblyOptionsAttribute : Attribute
{
    private bool _active;
    private bool _default;

    public AssemblyOptionsAttribute(bool val)
    {
        _active = val;
        _default = true;
    }

    public bool GetActive()
    {
        return _active;
    }

    public bool GetDefault()
    {
        return _default;
    }

    public void SetDefault(bool value)
    {
        _default = value;
    }
}
