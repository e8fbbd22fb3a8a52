// Stands in for StructureMap.ObjectFactory, the static container of StructureMap 2.x/3.x that the served
// StructureMap 4.x no longer has: a static holder over the real StructureMap 4.7.1 Container.
using System;

namespace StructureMap
{
    public static class ObjectFactory
    {
        private static readonly Container _container = new Container();

        public static void Configure(Action<ConfigurationExpression> configure)
        {
            _container.Configure(configure);
        }

        public static T GetInstance<T>()
        {
            return _container.GetInstance<T>();
        }
    }
}
