/*
 * Gives derived repositories a shared connection manager field and a settable selected Gizmo; the
 * class itself holds no logic.
 */
using RENLABEX.NetworkInterface.Interfaces;
using RENLABEX.EntityLayer;
using RENLABEX.NetworkInterface.EventArgsClasses;
using System.Text.Json;
using RENLABEX.Helper.Interfaces;
using Serilog;
using Serilog.Sinks;
using System.Text.Json.Serialization;
using Common.Library;
using Microsoft.Extensions.Logging.Abstractions;

namespace RENLABEX.DataLayer
{
    public abstract class BaseRepository : CommonBase
    {
        /// <summary>
        /// Left null until a derived class assigns it.
        /// </summary>
        protected IConnectionManager ConnectionManager;

        public Gizmo SelectedGizmo { get; set; }
    }
}
