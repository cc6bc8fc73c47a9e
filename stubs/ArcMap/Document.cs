// Stand-in for an ArcMap map document (ArcMap is a host program, not rebuilt). The document is a
// plain text file: a "database" line names the SQLite script that holds its tables, each "layer"
// line adds a feature layer to the focus map (the first line is layer 0, drawn on top), each
// "table" line adds a standalone table. Fields are separated by "|"; lines starting with # are notes.
//   database|ENASGIPS.sql
//   layer|<name>|<table>|<1 visible, 0 hidden>|<colour>
//   table|<name>|<table>
using System;
using System.Drawing;
using System.IO;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using Mono.Data.Sqlite;

namespace ESRI.ArcGIS.Framework
{
    public class MxDocument : IMxDocument
    {
        public readonly string Path;
        public readonly Map Map = new Map();

        public IActiveView ActiveView { get { return Map; } }
        public IMap FocusMap { get { return Map; } }

        public MxDocument(string path)
        {
            Path = System.IO.Path.GetFullPath(path);
            string folder = System.IO.Path.GetDirectoryName(Path);
            SqliteConnection connection = null;
            foreach (string line in File.ReadAllLines(Path))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                string[] part = line.Split('|');
                switch (part[0])
                {
                    case "database":
                        connection = new SqliteConnection("Data Source=:memory:");
                        connection.Open();
                        using (var command = new SqliteCommand(File.ReadAllText(System.IO.Path.Combine(folder, part[1])), connection))
                            command.ExecuteNonQuery();
                        break;
                    case "layer":
                        Map.Layers.Add(new FeatureLayer(part[1], new Table(connection, part[2]), part[3] == "1") { Color = Color.FromName(part[4]) });
                        break;
                    case "table":
                        Map.Tables.Add(new StandaloneTable(part[1], new Table(connection, part[2])));
                        break;
                    default:
                        throw new FormatException(Path + ": unknown line " + line);
                }
            }
        }
    }
}
