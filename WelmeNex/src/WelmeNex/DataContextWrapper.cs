using System;
using System.Collections.Generic;
using msclr.interop;

namespace WelmeNex
{
    /// <summary>
    /// This wrapper class provides a wrapper for datacontext.
    /// This wrapper class is to give access to all client resources to the data collected in datacontext.
    /// For security reasons only some required properties of the components list are wrapped.
    /// This wrapper class is used to give access to complete set of command line parameters and component list.
    /// </summary>
    public class DataContextWrapper : IDisposable
    {
        /// <summary>
        /// The component list stays null with this constructor until SetComponentList is called.
        /// The wrappers passed in remain owned by the caller.
        /// </summary>
        public DataContextWrapper(CommandLineParamsWrapper commandLineParams,ConfigurationSettingsWrapper configSettings)
        {
            context = new marshal_context();
            this.commandLineParams = commandLineParams;
            this.configurationSettings = configSettings;
        }

        /// <summary>
        /// Creates its own empty component list, command-line wrapper and configuration wrapper.
        /// </summary>
        public DataContextWrapper()
        {
            context = new marshal_context();
            componentList = new List<ComponentWrapper>();
            commandLineParams = new CommandLineParamsWrapper();
            configurationSettings =  new ConfigurationSettingsWrapper();
        }

        /// <summary>
        /// Returns the live list, not a copy. Changes made by a caller affect every holder of this
        /// context.
        /// </summary>
        public List<ComponentWrapper> GetComponentList() { return componentList;}
        public CommandLineParamsWrapper GetCommandLineParams(){return commandLineParams;}
        public void SetComponentList(List<ComponentWrapper> list) { componentList = list;}
        public void SetCommandLineParams(CommandLineParamsWrapper cmdLineParams){commandLineParams = cmdLineParams;}
        public void SetConfigurationSettings(ConfigurationSettingsWrapper configSettings){configurationSettings = configSettings;}

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes only this object's marshal_context. The nested command-line and configuration
        /// wrappers are not disposed here, even when this class created them.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (context != null)
            {
                ((IDisposable)context).Dispose();
            }
        }

        private List<ComponentWrapper> componentList;
        private marshal_context context;
        private CommandLineParamsWrapper commandLineParams;
        private ConfigurationSettingsWrapper configurationSettings;
    }
}
