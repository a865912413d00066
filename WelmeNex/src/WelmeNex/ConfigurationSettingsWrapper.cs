using System;
using System.Collections.Generic;
using msclr.interop;

namespace WelmeNex
{
    /// <summary>
    /// This wrapper class wraps m_Configuration of GALRIZOConfig object.
    /// This class acts as a wrapper to share m_Configuration of GALRIZOConfig class over to managed classes.
    /// </summary>
    public class ConfigurationSettingsWrapper : IDisposable
    { 
        /// <summary>
        /// Stores the caller's dictionary by reference, not a copy. Changes made through either
        /// side are shared.
        /// </summary>
        public ConfigurationSettingsWrapper(IDictionary<string,string> dictionary)
        {
            context = new marshal_context();
            configSettings = dictionary;
        }

        public ConfigurationSettingsWrapper()
        {
            context = new marshal_context();
            configSettings = new Dictionary<string,string>();
        }

        /// <summary>
        /// Replaces the reference without a null check, so a null dictionary is stored as is.
        /// </summary>
        public void SetConfigSettings(IDictionary<string,string> dictionary)
        {
            configSettings = dictionary;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases only the marshal_context. The settings dictionary is untouched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (context != null)
            {
                ((IDisposable)context).Dispose();
            }
        }

        private IDictionary<string,string> configSettings;
        private marshal_context context;
    }
}
