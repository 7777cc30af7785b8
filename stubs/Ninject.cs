// Stand-in for Ninject, Ninject.Web.Common and Ninject.MVC5 (not served here): only the members the start-up calls.
namespace Ninject
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public interface IKernel : IDisposable
    {
        Binding<T> Bind<T>();
        object Get(Type type);
    }

    public class Binding<T>
    {
        private readonly Dictionary<Type, Func<IKernel, object>> bindings;

        public Binding(Dictionary<Type, Func<IKernel, object>> bindings)
        {
            this.bindings = bindings;
        }

        public void To<TImpl>() where TImpl : T
        {
            bindings[typeof(T)] = k => k.Get(typeof(TImpl));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            bindings[typeof(T)] = k => method(k);
        }
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, Func<IKernel, object>> bindings = new Dictionary<Type, Func<IKernel, object>>();

        public Binding<T> Bind<T>()
        {
            return new Binding<T>(bindings);
        }

        public object Get(Type type)
        {
            Func<IKernel, object> binding;
            if (bindings.TryGetValue(type, out binding))
            {
                return binding(this);
            }
            // An unbound interface or abstract type gives null in this stub, unlike Ninject, which
            // throws an ActivationException.
            if (type.IsAbstract || type.IsInterface)
            {
                return null;
            }
            var ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return ctor.Invoke(ctor.GetParameters().Select(p => Get(p.ParameterType)).ToArray());
        }

        public void Dispose()
        {
            bindings.Clear();
        }
    }
}

namespace Ninject.Web.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;

    public class Bootstrapper : IDependencyResolver
    {
        private static IKernel kernel;

        public IKernel Kernel
        {
            get { return kernel; }
        }

        public void Initialize(Func<IKernel> createKernel)
        {
            kernel = createKernel();
            DependencyResolver.SetResolver(this);
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }

        public object GetService(Type serviceType)
        {
            return kernel.Get(serviceType);
        }

        /// <summary>
        /// This stub always returns an empty sequence, whereas Ninject's resolver returns every
        /// instance bound to the type.
        /// </summary>
        public IEnumerable<object> GetServices(Type serviceType)
        {
            return Enumerable.Empty<object>();
        }
    }

    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }

    public class NinjectHttpModule : OnePerRequestHttpModule { }

    public class HttpApplicationInitializationHttpModule : OnePerRequestHttpModule { }
}
