using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace WiScan.Tests
{
	/// <summary>
	/// Runs the tests' forms on one thread, as Windows Forms on X11 needs, and acts in the program's
	/// dialogs as a user would while they are shown.
	/// </summary>
	public static class Ui
	{
		static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		static Exception excInDialog;
		static Func<Exception, bool> ignoring;
		static readonly List<System.Windows.Forms.Timer> waiting = new List<System.Windows.Forms.Timer>();

		static Ui()
		{
			var thread = new Thread(() =>
			{
				// An exception in an event handler fails the test, as it would show an error to a user.
				Application.ThreadException += (s, e) => { if (ignoring == null || !ignoring(e.Exception)) excInDialog = excInDialog ?? e.Exception; };
				foreach (Action act in queue.GetConsumingEnumerable()) act();
			}) { IsBackground = true };
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		/// <param name="ignore">an error in an event handler that the test expects</param>
		public static void Run(Action act, Func<Exception, bool> ignore = null)
		{
			Exception exc = null;
			using (var done = new ManualResetEventSlim())
			{
				queue.Add(() =>
				{
					excInDialog = null;
					ignoring = ignore;
					try { act(); }
					catch (Exception e) { exc = e; }
					finally
					{
						foreach (var timer in waiting) timer.Dispose();
						waiting.Clear();
						foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
						done.Set();
					}
				});
				done.Wait();
			}
			exc = exc ?? excInDialog;
			if (exc != null) ExceptionDispatchInfo.Capture(exc).Throw();
		}

		/// <summary>
		/// Once a form that matches shows, act on it. A failure closes it and fails the test.
		/// </summary>
		public static void WhenShown(Func<Form, bool> match, Action<Form> act)
		{
			var timer = new System.Windows.Forms.Timer { Interval = 50 };
			waiting.Add(timer);
			timer.Tick += (s, e) =>
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
				if (form == null) return;
				timer.Dispose();
				waiting.Remove(timer);
				try { act(form); }
				catch (Exception exc) { excInDialog = excInDialog ?? exc; form.Close(); }
			};
			timer.Start();
		}

		public static void WhenShown<T>(Action<T> act) where T : Form
		{
			WhenShown(f => f is T, f => act((T)f));
		}

		/// <summary>
		/// A field or property of the object, private ones included.
		/// </summary>
		public static T Get<T>(object o, string sName)
		{
			const BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
			FieldInfo fi = o.GetType().GetField(sName, bf);
			return (T)(fi != null ? fi.GetValue(o) : o.GetType().GetProperty(sName, bf).GetValue(o));
		}

		public static object Call(object o, string sMethod, params object[] args)
		{
			return o.GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
		}
	}
}
