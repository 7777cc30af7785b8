// Stand-in for WebActivatorEx (not served here): runs the assembly-level start methods when the site starts and the shutdown methods when it stops.
[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    using System;
    using System.Reflection;
    using System.Web.Compilation;
    using System.Web.Hosting;

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : Attribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            Method = type.GetMethod(methodName);
        }

        public MethodInfo Method { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ApplicationShutdownMethodAttribute : PreApplicationStartMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public class ActivationManager : IRegisteredObject
    {
        public static void Run()
        {
            Invoke(typeof(PreApplicationStartMethodAttribute));
            HostingEnvironment.RegisterObject(new ActivationManager());
        }

        private static void Invoke(Type attributeType)
        {
            foreach (Assembly assembly in BuildManager.GetReferencedAssemblies())
            {
                // Methods run in the order the assemblies and attributes are returned, unlike
                // WebActivatorEx, which sorts them by their Order value.
                foreach (PreApplicationStartMethodAttribute a in assembly.GetCustomAttributes(attributeType, false))
                {
                    if (a.GetType() == attributeType)
                    {
                        a.Method.Invoke(null, null);
                    }
                }
            }
        }

        public void Stop(bool immediate)
        {
            Invoke(typeof(ApplicationShutdownMethodAttribute));
            HostingEnvironment.UnregisterObject(this);
        }
    }
}
