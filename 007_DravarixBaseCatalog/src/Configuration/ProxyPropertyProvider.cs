/*
 * Creates one positional proxy property per criteria value and caches it, so repeated lookups
 * return the same instance. Only the two static factories build providers, and each fixes whether
 * proxies are distance-based or angle-based.
 */
using System;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Configuration
{
    public class ProxyPropertyProvider<T> : IProxyPropertyProvider<T>
    {
        private readonly string _caption;
        private readonly Func<string, IPositionalProxyProperty> _proxyFactoryFunc;
        private readonly IDictionary<T, IPositionalProxyProperty> _proxyProperties = new Dictionary<T, IPositionalProxyProperty>();

        private ProxyPropertyProvider(string caption, Func<string, IPositionalProxyProperty> proxyFactoryFunc)
        {
            _caption = caption;
            _proxyFactoryFunc = proxyFactoryFunc;
        }

        public static IProxyPropertyProvider<T> ForDistance(string caption)
        {
            return new ProxyPropertyProvider<T>(caption, PositionalProxyProperty.ForDistance);
        }

        public static IProxyPropertyProvider<T> ForAngle(string caption)
        {
            return new ProxyPropertyProvider<T>(caption, PositionalProxyProperty.ForAngle);
        }

        private IPositionalProxyProperty GetProxyProperty(T criteria)
        {
            // Caching keeps property identity stable, which matters because state sets match
            // states by property equality. With caption "Offset" and a criteria value whose text
            // is "Top", the proxy is captioned "Offset for Top". A null criteria value makes the
            // dictionary throw.
            if (!_proxyProperties.TryGetValue(criteria, out var property))
            {
                property = _proxyFactoryFunc($"{_caption} for {criteria}");
                _proxyProperties.Add(criteria, property);
            }

            return property;
        }

        public IPositionalProxyProperty For(T criteria)
        {
            return GetProxyProperty(criteria);
        }
    }
}
