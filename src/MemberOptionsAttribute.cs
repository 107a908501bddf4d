/*
 * Attribute that may be applied several times to almost any code element, holding enabled, visible
 * and required flags plus a label. All three flags start true and the label starts at a fixed
 * string; each value is read and replaced through its own Get and Set pair.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple=true, Inherited=false)]
[System.Runtime.InteropServices.ComVisibleAttribute(true)]
sealed class MemberOptionsAttribute : Attribute
{
    private bool _enabled;
    private bool _visible;
    private string _label;
    private bool _required;

    public MemberOptionsAttribute()
    {
        _enabled = true;
        _visible = true;
        // This initial label stays in place until SetLabel replaces it.
        _label = "It219)nvY";
        _required = true;
    }

    public bool GetEnabled()
    {
        return _enabled;
    }

    public void SetEnabled(bool enabled)
    {
        _enabled = enabled;
    }

    public bool GetVisible()
    {
        return _visible;
    }

    public void SetVisible(bool val)
    {
        _visible = val;
    }

    public string GetLabel()
    {
        return _label;
    }

    public void SetLabel(string name)
    {
        _label = name;
    }

    public bool GetRequired()
    {
        return _required;
    }

    public void SetRequired(bool val)
    {
        _required = val;
    }

}
