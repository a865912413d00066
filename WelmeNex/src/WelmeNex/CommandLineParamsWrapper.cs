using System;
using System.Collections.Generic;
using msclr.interop;

namespace WelmeNex
{
    /// <summary>
    /// This wrapper class wraps the m_MsiParams of CommandLineParameters class.
    /// This class is used to share msi parameters over managed/unmanaged class.
    /// </summary>
    /// <remarks>
    /// This class should not be used to open MSI
    /// This class only contains the set of parameters that is required by msi install
    /// </remarks>
    public class CommandLineParamsWrapper : IDisposable
    { 
        /// <summary>
        /// Keeps a reference to the caller's dictionary, so later changes to it are visible here.
        /// m_MsiParams stays null with this constructor.
        /// </summary>
        public CommandLineParamsWrapper(IDictionary<string,string> dictionary)
        {
            context = new marshal_context();
            commandLineParams = dictionary;
        }

        /// <summary>
        /// Both dictionaries start empty and non-null.
        /// </summary>
        public CommandLineParamsWrapper()
        {
            context = new marshal_context();
            commandLineParams = new Dictionary<string,string>();
            m_MsiParams = new Dictionary<string,string>();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the marshal_context is released. The dictionaries are left to their owners.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (context != null)
            {
                ((IDisposable)context).Dispose();
            }
        }

        private IDictionary<string,string> commandLineParams;
        private marshal_context context;
        private IDictionary<string,string> m_MsiParams;

    }
}
