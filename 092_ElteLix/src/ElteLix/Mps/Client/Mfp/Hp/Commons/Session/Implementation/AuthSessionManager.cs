/*
 * Keeps auth sessions in memory, keyed by ServerContextId in a sorted dictionary, and offers get,
 * list, add-or-replace, delete and clear operations on them. Every operation runs under one static
 * lock, so calls on all instances are serialized, and each returns a result object instead of
 * throwing. Any exception is caught, logged with its message and stack through Logger, and turned
 * into Success false with a localized message looked up by key in the GlobalResource resources. A
 * missing key is not a failure: get and delete report Success true with the text "Session not
 * found".
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using ElteLix.Mfp.Utils.Oxpd.Interface;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Implementation;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Interface;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Implementation;

public class AuthSessionManager : IAuthSessionManager
{
    private readonly ILogProvider _logger;
    public ILogger Logger { get; set; }
    /// <summary>
    /// Static, so every instance's dictionary is guarded by the same monitor.
    /// </summary>
    private static readonly object AuthSessionsLock = new object();
    private volatile SortedDictionary<string, HpAuthSession> _authSessions;
    /// <summary>
    /// Static and reassigned by each constructor; the catch blocks read it to fetch error text by
    /// resource key.
    /// </summary>
    private static ResourceManager _resourceManager;

    public AuthSessionManager(ILogger logger)
    {
        Logger = logger;

        _resourceManager = new ResourceManager(
            "ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.App_GlobalResources.GlobalResource",
            Assembly.GetExecutingAssembly());

        // Keys use the default string ordering of SortedDictionary, which also fixes the order
        // GetAuthSessions returns.
        _authSessions = new SortedDictionary<string, HpAuthSession>();
    }

    /// <summary>
    /// Returns the stored session for the id. For an unknown id the result has Success true, a null
    /// AuthSession and "Session not found", so Success alone does not mean a session was found. A
    /// null id makes the dictionary throw ArgumentNullException, which ends in Success false.
    /// </summary>
    public GetAuthSessionResult GetAuthSession(string serverContextId)
    {
        GetAuthSessionResult getAuthSessionResult = new GetAuthSessionResult();
        try
        {
            lock (AuthSessionsLock)
            {
                if (_authSessions.ContainsKey(serverContextId))
                {
                    getAuthSessionResult.Success = _authSessions.TryGetValue(serverContextId, out var authSession);
                    if (getAuthSessionResult.Success)
                    {
                        getAuthSessionResult.AuthSession = authSession;
                    }
                    else
                    {
                        _authSessions.Remove(serverContextId);
                    }
                }
                else
                {
                    getAuthSessionResult.AuthSession = null;
                    getAuthSessionResult.ErrorMessage = "Session not found";
                    getAuthSessionResult.Success = true;
                }
            }
        }
        catch (Exception ex)
        {
            getAuthSessionResult.ErrorMessage = _resourceManager.GetString("GET_AUTH_SESSION_EXCEPTION");
            getAuthSessionResult.Success = false;
            getAuthSessionResult.AuthSession = null;
            Logger.Error("Message: " + ex.Message + ", Stack: " + ex.StackTrace);
        }

        return getAuthSessionResult;
    }

    /// <summary>
    /// Copies the values into a new list in key order. The list holds the same session objects as
    /// the store, so changes made to them show up in later lookups. An empty store yields an empty
    /// list with Success true.
    /// </summary>
    public GetAuthSessionsResult GetAuthSessions()
    {
        GetAuthSessionsResult getAuthSessionsResult = new GetAuthSessionsResult();
        List<HpAuthSession> authSessions = new List<HpAuthSession>();
        try
        {
            lock (AuthSessionsLock)
            {
                if (_authSessions.Count != 0)
                {
                    foreach (var value in _authSessions.Values)
                    {
                        authSessions.Add(value);
                    }
                }

                getAuthSessionsResult.AuthSessions = authSessions;
                getAuthSessionsResult.Success = true;
                getAuthSessionsResult.ErrorMessage = string.Empty;
            }
        }
        catch (Exception ex)
        {
            getAuthSessionsResult.ErrorMessage = _resourceManager.GetString("GET_AUTH_SESSIONS_EXCEPTION");
            getAuthSessionsResult.Success = false;
            // On an exception the list may hold only the sessions added before it was raised.
            getAuthSessionsResult.AuthSessions = authSessions;
            Logger.Error("Message: " + ex.Message + ", Stack: " + ex.StackTrace);
        }

        return getAuthSessionsResult;
    }

    /// <summary>
    /// Adds the session or replaces the one with the same ServerContextId. The old entry is removed
    /// first because SortedDictionary.Add throws ArgumentException on a duplicate key. A null
    /// session or a null ServerContextId also throws and is reported as Success false.
    /// </summary>
    public AddAuthSessionResult AddAuthSession(HpAuthSession authSession)
    {
        AddAuthSessionResult addAuthSessionResult = new AddAuthSessionResult();
        try
        {
            lock (AuthSessionsLock)
            {
                if (_authSessions.ContainsKey(authSession.ServerContextId))
                {
                    if (_authSessions.TryGetValue(authSession.ServerContextId, out HpAuthSession lastSession))
                    {
                        _authSessions.Remove(authSession.ServerContextId);
                    }
                }

                _authSessions.Add(authSession.ServerContextId, authSession);

                // The read-back confirms the entry is present before Success is set.
                if (_authSessions.TryGetValue(authSession.ServerContextId, out _))
                {
                    addAuthSessionResult.Success = true;
                    addAuthSessionResult.ErrorMessage = string.Empty;
                }
                else
                {
                    addAuthSessionResult.Success = false;
                    addAuthSessionResult.ErrorMessage = _resourceManager.GetString("ADD_AUTH_SESSION_FAILED");
                }
            }
        }
        catch (Exception ex)
        {
            addAuthSessionResult.ErrorMessage = _resourceManager.GetString("ADD_AUTH_SESSION_EXCEPTION");
            addAuthSessionResult.Success = false;
            Logger.Error("Message: " + ex.Message + ", Stack: " + ex.StackTrace);
        }

        return addAuthSessionResult;
    }

    /// <summary>
    /// Removes the session for the id. Success is true whether or not the id was present; an absent
    /// id only adds "Session not found" to ErrorMessage, and only a thrown exception gives false.
    /// </summary>
    public DeleteAuthSessionResult DeleteAuthSession(string serverContextId)
    {
        DeleteAuthSessionResult deleteAuthSessionResult = new DeleteAuthSessionResult();
        try
        {
            lock (AuthSessionsLock)
            {
                if (_authSessions.ContainsKey(serverContextId))
                {
                    if (_authSessions.TryGetValue(serverContextId, out var authSession))
                    {
                        deleteAuthSessionResult.Success = _authSessions.Remove(serverContextId);
                    }

                    deleteAuthSessionResult.Success = true;
                }
                else
                {
                    deleteAuthSessionResult.ErrorMessage = "Session not found";
                    deleteAuthSessionResult.Success = true;
                }
            }
        }
        catch (Exception ex)
        {
            deleteAuthSessionResult.ErrorMessage = _resourceManager.GetString("DELETE_AUTH_SESSION_EXCEPTION");
            deleteAuthSessionResult.Success = false;
            Logger.Error("Message: " + ex.Message + ", Stack: " + ex.StackTrace);
        }

        return deleteAuthSessionResult;
    }

    /// <summary>
    /// Empties the store; an already empty store also gives Success true with an empty message.
    /// </summary>
    public DeleteAuthSessionsResult DeleteAuthSessions()
    {
        DeleteAuthSessionsResult deleteAuthSessionsResult = new DeleteAuthSessionsResult();
        try
        {
            lock (AuthSessionsLock)
            {
                if (_authSessions.Count != 0)
                {
                    _authSessions.Clear();
                }

                deleteAuthSessionsResult.Success = true;
                deleteAuthSessionsResult.ErrorMessage = string.Empty;
            }
        }
        catch (Exception ex)
        {
            deleteAuthSessionsResult.ErrorMessage = _resourceManager.GetString("DELETE_AUTH_SESSIONS_EXCEPTION");
            deleteAuthSessionsResult.Success = false;
            Logger.Error("Message: " + ex.Message + ", Stack: " + ex.StackTrace);
        }

        return deleteAuthSessionsResult;
    }
}
