// Stand-in for SynergyServerScripting.Connectors.BaseConnectorDescriber<TEngine> of the Synergy
// server's connector SDK: what the server asks a connector about itself before a run.
using System;
using System.Collections.Generic;
using System.IO;
using Contracts.Data;

namespace SynergyServerScripting.Connectors
{
    /// <summary>The describer as the server holds it, whatever its engine.</summary>
    public abstract partial class BaseConnectorDescriber
    {
        public abstract Type EngineType { get; }

        public abstract string GetFriendlyName();

        public virtual IList<ConnectorConfigInfo> GetDefaultConfig()
        {
            return new List<ConnectorConfigInfo>();
        }

        public virtual IList<ConnectorDefaultMapping> GetDefaultMappings()
        {
            return new List<ConnectorDefaultMapping>();
        }

        public virtual string GetDownloadLink()
        {
            return null;
        }

        public virtual byte[] GetLogoSmall(ILogger logger)
        {
            return null;
        }

        public virtual byte[] GetLogoLarge(ILogger logger)
        {
            return null;
        }

        public virtual ConnectorManualModeSetup GetTestModeSetup()
        {
            return new ConnectorManualModeSetup { IsSupported = false, Settings = new List<ConnectorManualModeSetting>() };
        }

        public virtual ConnectorCustomFieldSettings GetCustomFieldSettings()
        {
            return new ConnectorCustomFieldSettings { IsSupported = false };
        }

        /// <summary>The bytes of an embedded image; a missing resource (null stream) throws.</summary>
        protected byte[] GetResourceImageBytes(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream", "The image resource was not found");
            using (stream)
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }

    public abstract partial class BaseConnectorDescriber<TEngine> : BaseConnectorDescriber where TEngine : BaseConnectorEngine
    {
        public override Type EngineType
        {
            get { return typeof(TEngine); }
        }
    }
}
