using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple=false, Inherited=false)]
[System.Runtime.InteropServices.ComVisibleAttribute(true)]
sealed class AssemblyOptionsAttribute : Attribute
{
    private bool _value;
    private bool _checkForNull;

    public AssemblyOptionsAttribute(bool val)
    {
        _value = val;
        _checkForNull = true;
    }

    public bool GetActive()
    {
        return _value;
    }

    public bool GetDefault()
    {
        return _checkForNull;
    }

    public void SetDefault(bool value)
    {
        _checkForNull = value;
    }
}
