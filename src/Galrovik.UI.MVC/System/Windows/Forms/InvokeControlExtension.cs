/*
 * Runs work on a background task and can then marshal a follow-up action to a control's UI thread.
 * ExecuteAsync runs action first and then invokes interfaceAction on the control. The follow-up is
 * skipped when interfaceAction or control is null. An exception from either action leaves the
 * returned task faulted.
 */
using System;
using System.Threading.Tasks;

namespace System.Windows.Forms
{
    public static class InvokeControlExtension
    {
        public static Task ExecuteAsync(this Control control, Action action, Action interfaceAction)
        {
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    action();
                    if (interfaceAction != null)
                    {
                        control?.Invoke(interfaceAction);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            });
        }

        public static Task ExecuteAsync(this Control control, Action action)
        {
            return ExecuteAsync(control, action, null);
        }

        public static void Invoke(this Control control, Action action)
        {
            control.Invoke(new MethodInvoker(() => action()));
        }
    }
}
