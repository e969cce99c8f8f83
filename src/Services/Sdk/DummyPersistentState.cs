/*
 * Persistent state store that keeps nothing: Write, Remove, RemoveOld and Clear do nothing, Read
 * always returns null and ReadAll yields an empty sequence.
 */
namespace Renlavan.SDK.Services.Sdk
{
    using System;
    using System.Collections.Generic;
    using Common;
    using Common.Interfaces;

    public class DummyPersistentState : IClientPersistentState
    {
        public void Clear()
        {
        }

        public ClientPersistentStateItem Read(string key)
        {
            return null;
        }

        public IEnumerable<ClientPersistentStateItem> ReadAll()
        {
            // yield break makes this an iterator that produces zero items rather than returning
            // null.
            yield break;
        }

        public void Remove(string key)
        {
        }

        public void RemoveOld(DateTime max_age)
        {
        }

        public void Write(IList<ClientPersistentStateItem> items)
        {
        }
    }
}
