// Stand-in for the core namespace of the mapping library that 002_HowDoISamples imports: only the
// members that the sample calls, written from its callers. Shapes are planar; lengths are the sum
// of a line's pieces.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace ThinkGeo.MapSuite.Core
{
    public enum GeographyUnit { Meter }

    public enum DistanceUnit { Meter }

    public enum ReturningColumnsType { NoColumns }

    /// <summary>A point of a shape; two vertices are equal when their coordinates are.</summary>
    public struct Vertex
    {
        public Vertex(double x, double y) : this() { X = x; Y = y; }

        public double X { get; private set; }
        public double Y { get; private set; }
    }

    public abstract class BaseShape
    {
        public string Id { get; set; }
    }

    public class PointShape : BaseShape
    {
        public PointShape(Vertex vertex) { X = vertex.X; Y = vertex.Y; }

        public double X { get; private set; }
        public double Y { get; private set; }
    }

    public class RectangleShape : BaseShape
    {
        public RectangleShape(double minX, double minY, double maxX, double maxY)
        {
            MinX = minX; MinY = minY; MaxX = maxX; MaxY = maxY;
        }

        public double MinX { get; private set; }
        public double MinY { get; private set; }
        public double MaxX { get; private set; }
        public double MaxY { get; private set; }

        /// <summary>Boxes that only touch at an edge or a corner count as meeting.</summary>
        public bool Intersects(RectangleShape other)
        {
            return MinX <= other.MaxX && other.MinX <= MaxX && MinY <= other.MaxY && other.MinY <= MaxY;
        }
    }

    public abstract class LineBaseShape : BaseShape
    {
        protected abstract IEnumerable<Vertex> GetAllVertices();

        public RectangleShape GetBoundingBox()
        {
            List<Vertex> vertices = GetAllVertices().ToList();
            return new RectangleShape(vertices.Min(v => v.X), vertices.Min(v => v.Y), vertices.Max(v => v.X), vertices.Max(v => v.Y));
        }
    }

    public class LineShape : LineBaseShape
    {
        public LineShape(IEnumerable<Vertex> vertices) { Vertices = new Collection<Vertex>(vertices.ToList()); }

        public Collection<Vertex> Vertices { get; private set; }

        /// <summary>
        /// This stub ignores both unit arguments and returns the planar sum in the shape's own
        /// units, while the library converts from the shape's unit to the distance unit asked for.
        /// </summary>
        public double GetLength(GeographyUnit shapeUnit, DistanceUnit returningUnit)
        {
            double length = 0;
            for (int i = 1; i < Vertices.Count; i++)
            {
                double dx = Vertices[i].X - Vertices[i - 1].X, dy = Vertices[i].Y - Vertices[i - 1].Y;
                length += Math.Sqrt(dx * dx + dy * dy);
            }
            return length;
        }

        protected override IEnumerable<Vertex> GetAllVertices() { return Vertices; }
    }

    public class MultilineShape : LineBaseShape
    {
        /// <summary>Reads each innermost "(x y, x y, ...)" group of the well-known text as one line.</summary>
        public MultilineShape(string wellKnownText)
        {
            Lines = new Collection<LineShape>();
            foreach (Match group in Regex.Matches(wellKnownText, @"\(([^()]*)\)"))
            {
                Lines.Add(new LineShape(group.Groups[1].Value.Split(',').Select(pair =>
                {
                    double[] xy = pair.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
                    return new Vertex(xy[0], xy[1]);
                })));
            }
        }

        public Collection<LineShape> Lines { get; private set; }

        protected override IEnumerable<Vertex> GetAllVertices() { return Lines.SelectMany(line => line.Vertices); }
    }

    public class Feature
    {
        private BaseShape shape;

        public Feature(BaseShape shape, string id) { this.shape = shape; Id = id; }

        public string Id { get; private set; }

        public BaseShape GetShape() { return shape; }
    }

    /// <summary>A source of features that must be opened before it is read.</summary>
    public abstract class FeatureSource
    {
        private bool isOpen;

        public void Open() { isOpen = true; }

        public void Close() { isOpen = false; }

        public int GetCount() { return GetAllFeatures().Count; }

        /// <summary>
        /// The column type is ignored here: every feature is returned as stored.
        /// </summary>
        public Feature GetFeatureById(string id, ReturningColumnsType returningColumnType)
        {
            return GetAllFeatures().FirstOrDefault(feature => feature.Id == id);
        }

        public Collection<Feature> GetFeaturesInsideBoundingBox(RectangleShape boundingBox, ReturningColumnsType returningColumnType)
        {
            // This stub casts every shape to LineBaseShape, so a point or polygon feature throws
            // here; the library filters shapes of any kind by their bounding boxes.
            return new Collection<Feature>(GetAllFeatures().Where(feature => ((LineBaseShape)feature.GetShape()).GetBoundingBox().Intersects(boundingBox)).ToList());
        }

        protected abstract Collection<Feature> GetAllFeaturesCore();

        private Collection<Feature> GetAllFeatures()
        {
            if (!isOpen) throw new InvalidOperationException("The feature source is not open.");
            return GetAllFeaturesCore();
        }
    }

    public class InMemoryFeatureSource : FeatureSource
    {
        private Collection<Feature> features;

        public InMemoryFeatureSource(IEnumerable<Feature> features) { this.features = new Collection<Feature>(features.ToList()); }

        protected override Collection<Feature> GetAllFeaturesCore() { return features; }
    }
}
