/*
 * Holds project data per server, keyed by absolute URI string, and drops every entry when the
 * connection reports a logout. Get returns null for an unknown key, Set adds or overwrites an
 * entry, and Clear removes one URI.
 */
using System;
using System.Collections.Generic;
using NLog;
using Garletor.MultiTrans.Integration.Core.Interfaces;

namespace Garletor.MultiTrans.TerminologyProvider.Cache
{
  public class ProjectDataCache : ICache<string, IProjectData>, IDisposable, IProjectDataCache
  {
    private IConnection _connection;
    private Dictionary<string, IProjectData> _cache = new Dictionary<string, IProjectData>();

    public ProjectDataCache(IConnection connection)
    {
      Initialize(connection);
    }

    public IProjectData Get(Uri key)
    {
      return Get(key.AbsoluteUri);
    }

    public IProjectData Get(string key)
    {
      return !_cache.ContainsKey(key) ? null : _cache[key];
    }

    public void Set(string key, IProjectData value)
    {
      if (_cache.ContainsKey(key))
      {
        LogManager.GetCurrentClassLogger().Info($"Overwriting project data for URI key '{key}");

        _cache[key] = value;
        return;
      }

      _cache.Add(key, value);
    }

    public void Clear(Uri uri)
    {
      // A null Uri, an empty key or a key that is not present is ignored.
      var uriKey = uri?.AbsoluteUri;
      if (!string.IsNullOrEmpty(uriKey) && _cache.ContainsKey(uriKey))
      {
        _cache.Remove(uriKey);
      }
    }

    public void Dispose()
    {
      // Dispose login status changed listener
      if (_connection != null)
      {
        // Detaches the handler so later login changes no longer clear this cache.
        _connection.LoginStatusChanged -= OnLoginStatusChanged;
      }
    }

    private void Initialize(IConnection connection)
    {
      ClearCache();

      // Removing any earlier handler before subscribing keeps a single subscription if Initialize
      // runs again; when called from the constructor, _connection is still null.
      if (_connection != null)
      {
        _connection.LoginStatusChanged -= OnLoginStatusChanged;
      }

      _connection = connection;

      if (_connection != null)
      {
        _connection.LoginStatusChanged += OnLoginStatusChanged;
      }
    }

    private void ClearCache()
    {
      _cache = new Dictionary<string, IProjectData>();
    }

    private void OnLoginStatusChanged(object sender, bool hasLoggedIn)
    {
      // A login keeps the cache; only a logout empties it.
      if (hasLoggedIn)
      {
        return;
      }

      ClearCache();
    }
  }
}
