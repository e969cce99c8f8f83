/*
 * Keeps a chain of Base64 SHA-1 hashes. Each AlterState call hashes the prefix "log", the previous
 * state and the new text, then stores the result as the next state. The chain starts from a random
 * seed that the static constructor of Utils makes once.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
namespace Renlavan.SDK.ReliableLog
{
    public class State
    {        
        string m_state;
        private readonly object m_lock = new object();
        public State(string state)
        {
            m_state = state;
        }
        public string AlterState(string text)
        {
            lock(m_lock)
            {
                // The lock makes the read and the replace one step, so concurrent calls each
                // extend the chain exactly once.
                string new_state = Utils.Hash(Utils.LOG_PREFIX + m_state + text);
                m_state          = new_state;
                return new_state;
            }
        }
        public string GetState()
        {
            lock (m_lock)
            {
                return m_state;
            }
        }
    }
    public static class Utils
    {
        public const string LOG_PREFIX = "log";
        public const int    SEED_SIZE  = 256;
        static readonly SHA1 g_hash;
        static readonly object g_lock;
        static readonly RandomNumberGenerator g_rnd;
        static string g_state;
        static Utils()
        {
            g_hash    = SHA1.Create();
            g_lock    = new object();
            g_rnd     = new RNGCryptoServiceProvider();
            var bytes = new byte[SEED_SIZE];
            g_rnd.GetBytes(bytes);
            // 256 random bytes become a 344-character Base64 string.
            g_state   = Convert.ToBase64String(bytes);
        }
        public static string GetInitState()
        {
            return g_state;
        }
        public static string Hash(string text)
        {
            byte[] bytes = UTF8Encoding.UTF8.GetBytes(text);
            byte[] hash  = null;
            // One SHA1 instance is shared, and HashAlgorithm instances are not thread-safe, hence
            // the lock.
            lock(g_lock)
            {
                hash     = g_hash.ComputeHash(bytes);
            }
            return Convert.ToBase64String(hash);
        }        
    } 
}
