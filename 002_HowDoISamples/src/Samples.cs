/*
 * Reads one road per line from Roads.txt, builds a CustomRoutingSource on those roads and, when
 * the form loads, shows the segment count and one line per road. The Load handler opens the source
 * before reading any segment and closes it at the end.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.Routing;

namespace HowDoISamples
{
    public partial class Samples : Form
    {
        public Samples()
        {
            InitializeComponent();
        }

        private void Samples_Load(object sender, EventArgs e)
        {
            // Roads.txt beside the program holds one road a line: its id, a space and its multiline
            // as well-known text. Roads that meet share an end vertex.
            Collection<Feature> roads = new Collection<Feature>();
            foreach (string line in File.ReadAllLines(Path.Combine(Application.StartupPath, "Roads.txt")))
            {
                // The count of 2 splits at the first space only, so the spaces inside the
                // well-known text stay in parts[1]: "7 MULTILINESTRING((0 0,1 1))" gives "7" and
                // the whole text.
                string[] parts = line.Split(new[] { ' ' }, 2);
                roads.Add(new Feature(new MultilineShape(parts[1]), parts[0]));
            }

            CustomRoutingSource routingSource = new CustomRoutingSource(new InMemoryFeatureSource(roads));
            routingSource.Open();
            lblSegmentCount.Text = string.Format("Route segments: {0}", routingSource.GetRouteSegmentCount());
            foreach (Feature road in roads)
            {
                RouteSegment segment = routingSource.GetRouteSegmentByFeatureId(road.Id);
                lstSegments.Items.Add(string.Format("Road {0}: {1:0.##} m; joined at start: {2}; joined at end: {3}",
                    segment.FeatureId, segment.Distance, string.Join(", ", segment.StartPointAdjacentIds), string.Join(", ", segment.EndPointAdjacentIds)));
            }
            routingSource.Close();
        }
    }
}
