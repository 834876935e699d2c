/*
 * Stand-in for the inRiver host's API, not the host itself: a manager whose utility service keeps
 * the connector states in memory, giving each added state the next Id and its creation time.
 */
using inRiver.Remoting.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace inRiver.Remoting
{
    public interface IinRiverManager
    {
        UtilityService UtilityService { get; }
    }

    public class inRiverManager : IinRiverManager
    {
        private readonly UtilityService _utilityService = new UtilityService();

        public UtilityService UtilityService
        {
            get { return _utilityService; }
        }
    }

    public class UtilityService
    {
        private readonly List<ConnectorState> _states = new List<ConnectorState>();

        private int _lastId;

        public void AddConnectorState(ConnectorState state)
        {
            state.Id = ++_lastId;
            state.Created = DateTime.UtcNow;
            _states.Add(state);
        }

        public List<ConnectorState> GetAllConnectorStatesForConnector(string connectorId)
        {
            return _states.Where(state => state.ConnectorId == connectorId).ToList();
        }

        public void DeleteConnectorState(int id)
        {
            _states.RemoveAll(state => state.Id == id);
        }
    }
}

namespace inRiver.Remoting.Objects
{
    public class ConnectorState
    {
        public int Id { get; set; }
        public string ConnectorId { get; set; }
        public string Data { get; set; }
        public DateTime Created { get; set; }
    }
}
