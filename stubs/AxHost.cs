// Stand-in for the ActiveX hosting that Mono's System.Windows.Forms.AxHost does not do on Linux.
// AxSigPlus (AxInterop.SIGPLUSLib.cs) derives from this class unchanged, because a type in its own
// namespace is found before the one that System.Windows.Forms brings in. It does the COM host's
// part: it creates the object whose class carries the given class id (the pad stand-in in
// SigPlusPad.cs), attaches the interfaces and the event sink, gives the control a window so that
// Control.Invoke runs on the form's thread, and keeps the members Mono leaves unimplemented from
// throwing.
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;

namespace AxSIGPLUSLib
{
    public class AxHost : System.Windows.Forms.AxHost
    {
        private static readonly Action<Control> s_createHandle = ControlMethod<Action<Control>>("CreateHandle");
        private static readonly Action<Control, EventArgs> s_onHandleCreated = ControlMethod<Action<Control, EventArgs>>("OnHandleCreated", typeof(EventArgs));
        private static readonly Action<Control, bool> s_setVisibleCore = ControlMethod<Action<Control, bool>>("SetVisibleCore", typeof(bool));

        private readonly object _ocx;

        protected AxHost(string clsid) : base(clsid)
        {
            var classId = new Guid(clsid);
            _ocx = Activator.CreateInstance(typeof(AxHost).Assembly.GetTypes().First(t => t.IsClass && t.GUID == classId));
            AttachInterfaces();
            CreateSink();
        }

        public new void CreateControl()
        {
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
        }

        protected new object GetOcx() => _ocx;

        protected new bool PropsValid() => true;

        protected new static Color GetColorFromOleColor(uint color) => ColorTranslator.FromOle((int)color);

        protected new static uint GetOleColorFromColor(Color color) => (uint)ColorTranslator.ToOle(color);

        protected override void CreateHandle() => s_createHandle(this);

        protected override void OnHandleCreated(EventArgs e) => s_onHandleCreated(this, e);

        protected override void SetVisibleCore(bool value) => s_setVisibleCore(this, value);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DetachSink();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Calls Control's own method, not the override AxHost puts in front of it.
        /// </summary>
        private static T ControlMethod<T>(string name, params Type[] parameterTypes) where T : Delegate
        {
            MethodInfo method = typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, parameterTypes, null);
            var dynamicMethod = new DynamicMethod(name, null, new[] { typeof(Control) }.Concat(parameterTypes).ToArray(), typeof(Control), true);
            ILGenerator il = dynamicMethod.GetILGenerator();
            for (short i = 0; i <= parameterTypes.Length; i++)
            {
                il.Emit(OpCodes.Ldarg, i);
            }
            il.Emit(OpCodes.Call, method);
            il.Emit(OpCodes.Ret);
            return (T)dynamicMethod.CreateDelegate(typeof(T));
        }

        /// <summary>
        /// Connects an event sink to the hosted object's events until Disconnect.
        /// </summary>
        public new class ConnectionPointCookie
        {
            private readonly SIGPLUSLib.SigPlusPad _source;
            private readonly SIGPLUSLib._DSigPlusEvents _sink;

            public ConnectionPointCookie(object source, object sink, Type eventInterface)
            {
                _source = (SIGPLUSLib.SigPlusPad)source;
                _sink = (SIGPLUSLib._DSigPlusEvents)sink;
                _source.Advise(_sink);
            }

            public void Disconnect() => _source.Unadvise(_sink);
        }
    }
}
