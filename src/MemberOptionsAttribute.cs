using System;

[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple=true, Inherited=false)]
[System.Runtime.InteropServices.ComVisibleAttribute(true)]
sealed class MemberOptionsAttribute : Attribute
{
    private bool _sessionable;
    private bool _uniqueSession;
    private string _name;
    private bool _resolveSession;

    public MemberOptionsAttribute()
    {
        _sessionable = true;
        _uniqueSession = true;
        _name = "It219)nvY";
        _resolveSession = true;
    }

    public bool GetEnabled()
    {
        return _sessionable;
    }

    public void SetEnabled(bool required)
    {
        _sessionable = required;
    }

    public bool GetVisible()
    {
        return _uniqueSession;
    }

    public void SetVisible(bool val)
    {
        _uniqueSession = val;
    }

    public string GetLabel()
    {
        return _name;
    }

    public void SetLabel(string name)
    {
        _name = name;
    }

    public bool GetRequired()
    {
        return _resolveSession;
    }

    public void SetRequired(bool val)
    {
        _resolveSession = val;
    }

}
