/*
 * Holds HTTP connection settings: a URL, a username, a password and an owned TProxyOptions object.
 * The constructor creates the proxy object and Dispose frees it once, guarded by the Disposed_
 * flag. Setting ProxyOptions copies values into the owned object through Assign instead of
 * replacing the reference. AssignTo copies every field into another THttpOptions, and Equals
 * compares the three strings plus four proxy fields. A static constructor runs the CRVio unit's
 * class constructor first, and the nested metaclass builds instances directly with new.
 */
using System;

namespace Devart.Dac
{
    using System;

    [Elrevia.Delphi.TUnitName("Devart.Dac.CRVio")]
    public partial class THttpOptions : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.IPersistentObject
    {
        /// <summary>
        /// Set by Dispose so that a second Dispose call does not free the proxy object again.
        /// </summary>
        protected internal bool Disposed_;
        protected internal string FPassword = "";
        /// <summary>
        /// Created in the constructor, freed in Dispose and, in this class, assigned nowhere else;
        /// the ProxyOptions setter copies into it rather than replacing it.
        /// </summary>
        protected internal TProxyOptions FProxyOptions;
        protected internal string FUrl = "";
        protected internal string FUsername = "";
        /// <summary>
        /// Copies Value's settings into the existing proxy object; the object passed in is not
        /// kept, so later changes to it do not reach this instance.
        /// </summary>
        internal void SetProxyOptions(TProxyOptions Value)
        {
            this.FProxyOptions.Assign(Value);
        }

        /// <summary>
        /// For another THttpOptions, the strings are copied as references, which is enough because
        /// strings cannot change; the proxy settings go through Assign, so Dest keeps its own proxy
        /// object instead of sharing this one.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            if (Dest is THttpOptions)
            {
                (Dest as THttpOptions).FUrl = this.FUrl;
                (Dest as THttpOptions).FUsername = this.FUsername;
                (Dest as THttpOptions).FPassword = this.FPassword;
                (Dest as THttpOptions).FProxyOptions.Assign(this.FProxyOptions);
            }
            else
            {
                // Any other destination is left to the persistence helper's default handling.
                Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
            }
        }

        void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        /// <summary>
        /// The helper's Create runs before the proxy object exists, so nothing reached from it can
        /// touch FProxyOptions.
        /// </summary>
        public THttpOptions()
            : base()
        {
            Elrevia.Vcl.TPersistentHelper.Create(this);
            this.FProxyOptions = new TProxyOptions();
        }

        /// <summary>
        /// A second call finds Disposed_ true and does nothing; only the proxy object is freed, as
        /// the strings need no release.
        /// </summary>
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                this.FProxyOptions.Free();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// An overload taking THttpOptions, not an override of object.Equals; a null argument gives
        /// false. The checks stop at the first mismatch: with equal Url and credentials but proxy
        /// ports 8080 and 3128 the result is false. Proxy fields other than Hostname, Port,
        /// Username and Password are not compared.
        /// </summary>
        public bool Equals(THttpOptions HttpOptions)
        {
            bool _result = false;
            if (HttpOptions != null)
            {
                // Holds 1 or 0 for the combined test and is turned into the bool result below.
                int _4;
                if (Elrevia.Delphi.Units.System.CompareStrings(this.Url, HttpOptions.Url) == 0 && Elrevia.Delphi.Units.System.CompareStrings(this.Username, HttpOptions.Username) == 0 && Elrevia.Delphi.Units.System.CompareStrings(this.Password, HttpOptions.Password) == 0 && Elrevia.Delphi.Units.System.CompareStrings(this.ProxyOptions.Hostname, HttpOptions.ProxyOptions.Hostname) == 0 && this.ProxyOptions.Port == HttpOptions.ProxyOptions.Port && Elrevia.Delphi.Units.System.CompareStrings(this.ProxyOptions.Username, HttpOptions.ProxyOptions.Username) == 0 && Elrevia.Delphi.Units.System.CompareStrings(this.ProxyOptions.Password, HttpOptions.ProxyOptions.Password) == 0)
                {
                    _4 = 1;
                }
                else
                {
                    _4 = 0;
                }
                _result = _4 != 0;
            }
            return _result;
        }

        /// <summary>
        /// Url, Username and Password are plain get/set wrappers over their fields; no check is
        /// made on the values.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string Url
        {
            get
            {
                string _result = this.FUrl;
                return _result;
            }
            set
            {
                this.FUrl = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string Username
        {
            get
            {
                string _result = this.FUsername;
                return _result;
            }
            set
            {
                this.FUsername = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string Password
        {
            get
            {
                string _result = this.FPassword;
                return _result;
            }
            set
            {
                this.FPassword = value;
            }
        }

        /// <summary>
        /// The getter returns the owned object itself, so changes made through it alter this
        /// instance; the setter copies instead.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TProxyOptions ProxyOptions
        {
            get
            {
                TProxyOptions _result = this.FProxyOptions;
                return _result;
            }
            set
            {
                this.SetProxyOptions(value);
            }
        }

        /// <summary>
        /// Streaming of extra properties is left to the persistence helper.
        /// </summary>
        protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            Elrevia.Vcl.TPersistentHelper.DefineProperties(this, Filer);
        }

        void Elrevia.Vcl.IPersistentObject.DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return Elrevia.Vcl.TPersistentHelper.GetOwner(this);
        }

        System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner()
        {
            return this.GetOwner();
        }

        /// <summary>
        /// Routes through the persistence helper, which is expected to end up in AssignTo on the
        /// source for a THttpOptions.
        /// </summary>
        public virtual void Assign(System.MarshalByRefObject Source)
        {
            Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath()
        {
            return Elrevia.Vcl.TPersistentHelper.GetNamePath(this);
        }

        public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner()
        {
            return Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static string ClassName(
                    THttpOptions.HttpOptionsMetaClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static bool ClassNameIs(
                    THttpOptions.HttpOptionsMetaClass Self, 
                    [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethod(4)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(
                    THttpOptions.HttpOptionsMetaClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static System.Type ClassInfo(
                    THttpOptions.HttpOptionsMetaClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static bool InheritsFrom(
                    THttpOptions.HttpOptionsMetaClass Self, 
                    Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(
                    THttpOptions.HttpOptionsMetaClass Self, 
                    [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static string MethodName(
                    THttpOptions.HttpOptionsMetaClass Self, 
                    System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the CRVio unit's class constructor before this class is first used, as TCRIOHandler
        /// does.
        /// </summary>
        static THttpOptions()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRVio).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class HttpOptionsMetaClass : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// Set once when the metaclass is first touched; being a public field, it can be
            /// replaced.
            /// </summary>
            public static HttpOptionsMetaClass DefaultInstance;
            public HttpOptionsMetaClass()
                : base()
            {
                this.FInstanceTypeHandle = typeof(THttpOptions).TypeHandle;
                return;
            }

            /// <summary>
            /// Creates DefaultInstance and then forces THttpOptions' static constructor, which runs
            /// the CRVio unit's in turn.
            /// </summary>
            static HttpOptionsMetaClass()
            {
                THttpOptions.HttpOptionsMetaClass.DefaultInstance = new THttpOptions.HttpOptionsMetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THttpOptions).TypeHandle);
            }

            /// <summary>
            /// Builds the object with new rather than from FInstanceTypeHandle, so it yields a
            /// THttpOptions and never a subclass.
            /// </summary>
            public virtual object CreateInstance()
            {
                object _result = new THttpOptions();
                return _result;
            }
        }
    }
}
