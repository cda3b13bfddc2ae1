using System;
using System.Collections.ObjectModel;
using System.Linq;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.Routing;

namespace HowDoISamples
{
    /// <summary>
    /// custom routing source
    /// </summary>
    public class CustomRoutingSource : RoutingSource
    {
        private FeatureSource featureSource;

        public CustomRoutingSource()
            : this(null)
        { }

        public CustomRoutingSource(FeatureSource featureSource)
        {
            this.featureSource = featureSource;
        }


        protected override int GetRouteSegmentCountCore()
        {
            // Each feature in the source is one route segment, so the counts match.
            return featureSource.GetCount();
        }

        protected override void OpenCore()
        {
            base.OpenCore();
            // The wrapped source must be open before segments can be read; a null source throws
            // here.
            featureSource.Open();
        }

        protected override void CloseCore()
        {
            base.CloseCore();
            featureSource.Close();
        }

        protected override RouteSegment GetRouteSegmentByFeatureIdCore(string roadId)
        {
            // Get the road from the HighwatSource by its Feature ID
            Feature sourceFeature = featureSource.GetFeatureById(roadId, ReturningColumnsType.NoColumns);
            // The as-cast yields null for non-line geometry, which then fails in the conversion
            // below.
            LineBaseShape sourceShape = sourceFeature.GetShape() as LineBaseShape;

            // Convert the road multiline shape back to a line shape to give direction details later on
            // Note: Important for custom turn restriction sources only!!!
            LineShape conventLineShape = ConvertLineBaseShapeToLines(sourceShape)[0];
            // Set the ID of the converted LineShape so that we can rebuild it later on when needed. 
            conventLineShape.Id = sourceFeature.Id;

            // Get Connected Road IDs
            // Note: We need this so we don't recreate the turn points that
            // already exist at the turn points.
            Collection<string> fromCollection = new Collection<string>();
            Collection<string> toCollection = new Collection<string>();
            GetAdjacentFeataureIds(featureSource, conventLineShape, fromCollection, toCollection);

            // Build the start and end turn points for the road.
            // Note: These will be used to figure out the possible turns.
            PointShape fromTurnPoint = new PointShape(conventLineShape.Vertices[0]);
            // For a one-vertex line both turn points are the same vertex.
            PointShape toTurnPoint = new PointShape(conventLineShape.Vertices[conventLineShape.Vertices.Count - 1]);

            // At this point, we just have to calc the distance of the road and construct a RouteSegment from all the data available (Road ID, Distance, From turn point, Connected road IDs, To Turn Point, Connected Road IDs)
            float distance = (float)conventLineShape.GetLength(GeographyUnit.Meter, DistanceUnit.Meter);
            RouteSegment segment = new RouteSegment(sourceFeature.Id, 0, distance, fromTurnPoint, fromCollection, toTurnPoint, toCollection);
            return segment;
        }

        /// <summary>
        /// Gets the adjacent feataure ids.
        /// </summary>
        /// <param name="featureSource">The feature source.</param>
        /// <param name="sourceShape">The source shape.</param>
        /// <param name="startIds">The start ids.</param>
        /// <param name="endIds">The end ids.</param>
        private static void GetAdjacentFeataureIds(FeatureSource featureSource, LineShape sourceShape, Collection<string> startIds, Collection<string> endIds)
        {
            // The first and last vertices are the road's two turn points; roads touching them
            // become its connections at that end.
            Vertex startVertex = sourceShape.Vertices[0];
            Vertex endVertex = sourceShape.Vertices[sourceShape.Vertices.Count - 1];

            // Only roads whose bounding box meets this one's are checked, so the search stays
            // local instead of scanning every road.
            Collection<Feature> includedFeatureCollection = featureSource.GetFeaturesInsideBoundingBox(sourceShape.GetBoundingBox(), ReturningColumnsType.NoColumns);

            foreach (Feature includedFeature in includedFeatureCollection)
            {
                // Each candidate, a line or a multiline, is converted to lines and only its first
                // line is tested.
                LineShape tempLineShape = ConvertLineBaseShapeToLines((LineBaseShape)includedFeature.GetShape())[0];
                // A road always touches its own ends, so it is skipped to keep it out of its own
                // connection lists.
                if (sourceShape.Id != includedFeature.Id)
                {
                    // Vertex matching is exact, so roads whose ends differ by any small gap are
                    // not joined.
                    if (tempLineShape.Vertices.Contains(startVertex))
                    {
                        startIds.Add(includedFeature.Id);
                    }
                    else if (tempLineShape.Vertices.Contains(endVertex))
                    {
                        endIds.Add(includedFeature.Id);
                    }
                }
            }
        }


        /// <summary>
        /// [RECOMMENDED]
        /// convert other shapes in to line shape. Be aware not all shapes are able to convert to line shape. eg converting a point into a line shape is meaningless
        /// </summary>
        /// <param name="sourceShape"></param>
        /// <returns></returns>
        private static Collection<LineShape> ConvertLineBaseShapeToLines(LineBaseShape sourceShape)
        {
            // A single line is wrapped in a new collection; a multiline hands back its own line
            // collection.
            Collection<LineShape> lines = null;
            LineShape line = sourceShape as LineShape;
            if (line != null)
            {
                lines = new Collection<LineShape>();
                lines.Add(line);
            }
            else
            {
                lines = ((MultilineShape)sourceShape).Lines;
            }

            return lines;
        }
    }
}
