// Stand-in for the routing namespace of the mapping library that 002_HowDoISamples imports: only
// the members that the sample calls, written from its callers.
using System.Collections.ObjectModel;
using ThinkGeo.MapSuite.Core;

namespace ThinkGeo.MapSuite.Routing
{
    /// <summary>One road of a route network with the roads joined at each of its ends.</summary>
    public class RouteSegment
    {
        public RouteSegment(string featureId, int roadType, float distance, PointShape startPoint, Collection<string> startPointAdjacentIds, PointShape endPoint, Collection<string> endPointAdjacentIds)
        {
            FeatureId = featureId;
            RoadType = roadType;
            Distance = distance;
            StartPoint = startPoint;
            StartPointAdjacentIds = startPointAdjacentIds;
            EndPoint = endPoint;
            EndPointAdjacentIds = endPointAdjacentIds;
        }

        public string FeatureId { get; private set; }
        public int RoadType { get; private set; }
        public float Distance { get; private set; }
        public PointShape StartPoint { get; private set; }
        public Collection<string> StartPointAdjacentIds { get; private set; }
        public PointShape EndPoint { get; private set; }
        public Collection<string> EndPointAdjacentIds { get; private set; }
    }

    /// <summary>A source of route segments; each public member hands on to its *Core member.</summary>
    public abstract class RoutingSource
    {
        public void Open() { OpenCore(); }

        public void Close() { CloseCore(); }

        public int GetRouteSegmentCount() { return GetRouteSegmentCountCore(); }

        public RouteSegment GetRouteSegmentByFeatureId(string featureId) { return GetRouteSegmentByFeatureIdCore(featureId); }

        protected virtual void OpenCore() { }

        protected virtual void CloseCore() { }

        protected abstract int GetRouteSegmentCountCore();

        protected abstract RouteSegment GetRouteSegmentByFeatureIdCore(string featureId);
    }
}
