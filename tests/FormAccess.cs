using System;
using System.Reflection;
using SupernovaPlanGenerator;

/// <summary>
/// Reaches Form1's designer controls and event handlers, which are private, so that a test can
/// drive the window as a user does.
/// </summary>
static class FormAccess
{
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    public static T Get<T>(object form, string field)
    {
        return (T)form.GetType().GetField(field, Private).GetValue(form);
    }

    public static void Click(object form, string handler)
    {
        form.GetType().GetMethod(handler, Private).Invoke(form, new object[] { null, EventArgs.Empty });
    }

    /// <summary>
    /// A window as Form1_Load leaves it; it is never shown, so closing never writes the test
    /// host's settings.
    /// </summary>
    public static Form1 Started()
    {
        Form1 form = new Form1();
        Click(form, "Form1_Load");
        return form;
    }
}
