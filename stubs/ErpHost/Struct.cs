// Stand-in for the ERP host program's dictionaries, dimensions and classifications
// (Symfonia.Common.StructTree.Struct*), which the plug-in 002 calls to create its classification of bank transfers
// and to classify them. The host program can't be had here: everything is kept in the open company, in memory.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Symfonia.Common.Defs;
using Symfonia.Common.Subjects.Company;

namespace Symfonia.Common.StructTree.Struct
{
    public interface IDict
    {
        IIdentifier Id { get; }
        string Name { get; }
    }

    public class CDict : IDict
    {
        public string Name { get; set; }
        public string Shortcut { get; set; }
        public string Owner { get; set; }
        public bool HasAccount { get; set; }
        public IIdentifier Id { get; set; }
        public IExAttribute[] ExtendedAttributes { get; set; }
    }

    public static class FDicts
    {
        /// <summary>Adds the dictionary, or replaces the one with its id.</summary>
        public static IResult SaveDict(IDict dict)
        {
            var dicts = FCompany.Open.Dicts;
            dicts.RemoveAll(d => d.Id.Equals(dict.Id));
            dicts.Add(dict);
            return CResult.Ok;
        }

        public static IResult GetDicts(ref IList<IDict> dicts)
        {
            dicts = FCompany.Open.Dicts.ToList();
            return CResult.Ok;
        }
    }

    /// <summary>An element of a dictionary (its ElementKind).</summary>
    public interface IElement
    {
        IIdentifier Id { get; set; }
        IIdentifier ElementKind { get; set; }
        string Shortcut { get; set; }
        string Title { get; set; }
    }

    class CElement : IElement
    {
        public IIdentifier Id { get; set; }
        public IIdentifier ElementKind { get; set; }
        public string Shortcut { get; set; }
        public string Title { get; set; }
    }

    public static class FElements
    {
        public static IResult NewElement(out IElement element)
        {
            element = new CElement { Id = new CIdentifier(Guid.NewGuid().ToString()) };
            return CResult.Ok;
        }

        /// <summary>Adds the element, or replaces the one with its id; its dictionary must exist.</summary>
        public static IResult SaveElement(IElement element)
        {
            var company = FCompany.Open;
            if (!company.Dicts.Any(d => d.Id.Equals(element.ElementKind)))
                return CResult.Error("Brak słownika " + element.ElementKind);
            company.Elements.RemoveAll(e => e.Id.Equals(element.Id));
            company.Elements.Add(element);
            return CResult.Ok;
        }

        public static IResult GetElement(IIdentifier id, out IElement element)
        {
            element = FCompany.Open.Elements.FirstOrDefault(e => e.Id.Equals(id));
            return element == null ? CResult.Error("Brak elementu " + id) : CResult.Ok;
        }
    }

    /// <summary>A dimension of classifications, whose values are the elements of one dictionary.</summary>
    public interface IDimension
    {
        IIdentifier Id { get; }
        string Name { get; }
        IIdentifier DictId { get; }
    }

    class CDimension : IDimension
    {
        public IIdentifier Id { get; set; }
        public string Name { get; set; }
        public IIdentifier DictId { get; set; }
    }

    public static class FDimensions
    {
        /// <summary>Fails, giving no id, when a dimension with this GUID exists or the dictionary doesn't.</summary>
        public static IResult AddDimension(string name, string shortcut, Guid guid, IIdentifier dictId, bool active, out IIdentifier id)
        {
            id = null;
            var company = FCompany.Open;
            var newId = new CIdentifier(guid.ToString());
            if (company.Dimensions.Any(d => d.Id.Equals(newId)))
                return CResult.Error("Wymiar " + name + " już istnieje");
            if (!company.Dicts.Any(d => d.Id.Equals(dictId)))
                return CResult.Error("Brak słownika " + dictId);
            company.Dimensions.Add(new CDimension { Id = newId, Name = name, DictId = dictId });
            id = newId;
            return CResult.Ok;
        }

        public static IResult GetAllDimensions(out List<IDimension> dimensions)
        {
            dimensions = FCompany.Open.Dimensions.ToList();
            return CResult.Ok;
        }

        public static IResult GetDimensionByGuid(Guid guid, out IIdentifier id)
        {
            id = FCompany.Open.Dimensions.FirstOrDefault(d => d.Id.GuidId == guid)?.Id;
            return id == null ? CResult.Error("Brak wymiaru " + guid) : CResult.Ok;
        }

        /// <summary>The elements of the dimension's dictionary.</summary>
        public static IResult GetElements(IIdentifier dimensionId, out IList<IIdentifier> elements)
        {
            var company = FCompany.Open;
            var dimension = company.Dimensions.FirstOrDefault(d => d.Id.Equals(dimensionId));
            elements = company.Elements.Where(e => dimension != null && e.ElementKind.Equals(dimension.DictId)).Select(e => e.Id).ToList();
            return dimension == null ? CResult.Error("Brak wymiaru " + dimensionId) : CResult.Ok;
        }

        internal static IDimension Find(IIdentifier id) => FCompany.Open.Dimensions.FirstOrDefault(d => d.Id.Equals(id));
    }

    /// <summary>Definition of a classification: the dimensions it classifies by.</summary>
    public class CClasificationDef
    {
        public IIdentifier Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Guid UserGuid { get; set; }
        public string Application { get; set; }
        public string Owner { get; set; }
        public List<IIdentifier> Dimensions { get; set; }
    }

    public interface IClasification
    {
        IIdentifier Id { get; }
        string Name { get; }
        string TableName { get; }
    }

    /// <summary>A classification of the records of one table, by the dimensions of its definition.</summary>
    public class CClasification : IClasification
    {
        public IIdentifier Id { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public string Group { get; internal set; }
        public string TableName { get; internal set; }
        public CClasificationDef Definition { get; internal set; }

        /// <summary>Record id → (dimension id → element id).</summary>
        internal readonly Dictionary<IIdentifier, Dictionary<IIdentifier, IIdentifier>> Records = new Dictionary<IIdentifier, Dictionary<IIdentifier, IIdentifier>>();
    }

    public static class FClasifications
    {
        /// <summary>Adds the definition, or replaces the one with its id; its dimensions must exist.</summary>
        public static IResult SaveClasificationDef(CClasificationDef def)
        {
            var company = FCompany.Open;
            var missing = def.Dimensions.FirstOrDefault(d => FDimensions.Find(d) == null);
            if (missing != null)
                return CResult.Error("Brak wymiaru " + missing);
            company.ClasificationDefs.RemoveAll(d => d.Id.Equals(def.Id));
            company.ClasificationDefs.Add(def);
            return CResult.Ok;
        }

        public static IResult AddClasification(IIdentifier defId, Guid guid, string name, string description, string group, string tableName, bool active, out IIdentifier id)
        {
            id = null;
            var company = FCompany.Open;
            var def = company.ClasificationDefs.FirstOrDefault(d => d.Id.Equals(defId));
            if (def == null)
                return CResult.Error("Brak definicji klasyfikacji " + defId);
            var newId = new CIdentifier(guid.ToString());
            if (Find(newId) != null)
                return CResult.Error("Klasyfikacja " + name + " już istnieje");
            company.Clasifications.Add(new CClasification { Id = newId, Name = name, Description = description, Group = group, TableName = tableName, Definition = def });
            id = newId;
            return CResult.Ok;
        }

        public static IResult ClasificationExists(IIdentifier id, out bool exists)
        {
            exists = Find(id) != null;
            return CResult.Ok;
        }

        public static IResult GetClasification(IIdentifier id, out IClasification clasification)
        {
            clasification = Find(id);
            return clasification == null ? CResult.Error("Brak klasyfikacji " + id) : CResult.Ok;
        }

        /// <summary>Gives each record the element for each dimension; the dimension must be one of the
        /// classification's and the element one of the dimension's dictionary.</summary>
        public static IResult ClasifyRecords(IIdentifier clasificationId, List<IIdentifier> records, Dictionary<IIdentifier, IIdentifier> dimensionElements)
        {
            var clasification = Find(clasificationId);
            if (clasification == null)
                return CResult.Error("Brak klasyfikacji " + clasificationId);
            foreach (var pair in dimensionElements)
            {
                IElement element;
                if (!clasification.Definition.Dimensions.Contains(pair.Key) || FElements.GetElement(pair.Value, out element).IsError
                    || !element.ElementKind.Equals(FDimensions.Find(pair.Key).DictId))
                    return CResult.Error("Element " + pair.Value + " nie należy do wymiaru " + pair.Key);
            }
            foreach (var record in records)
            {
                if (!clasification.Records.ContainsKey(record))
                    clasification.Records[record] = new Dictionary<IIdentifier, IIdentifier>();
                foreach (var pair in dimensionElements)
                    clasification.Records[record][pair.Key] = pair.Value;
            }
            return CResult.Ok;
        }

        /// <summary>One row per classified record: its id in "Id", then the element id under each dimension's
        /// name, for the dimensions asked for, or all of the classification's when none are.</summary>
        public static IResult GetRecords(IIdentifier clasificationId, List<IIdentifier> dimensions, ref DataTable records)
        {
            var clasification = Find(clasificationId);
            if (clasification == null)
                return CResult.Error("Brak klasyfikacji " + clasificationId);
            var shown = (dimensions.Count > 0 ? dimensions : clasification.Definition.Dimensions).Select(FDimensions.Find).ToList();
            records.Columns.Add("Id");
            foreach (var dimension in shown)
                records.Columns.Add(dimension.Name);
            foreach (var record in clasification.Records)
            {
                var row = records.NewRow();
                row["Id"] = record.Key.GuidIdString;
                foreach (var dimension in shown)
                    if (record.Value.ContainsKey(dimension.Id))
                        row[dimension.Name] = record.Value[dimension.Id].GuidIdString;
                records.Rows.Add(row);
            }
            return CResult.Ok;
        }

        static CClasification Find(IIdentifier id) => FCompany.Open.Clasifications.FirstOrDefault(c => c.Id.Equals(id));
    }
}

namespace Symfonia.Common.StructTree.Struct.DataSetClasifications
{
    public class DimAttributesDataTable : DataTable
    {
        public DimAttributesDataTable() : base("DimAttributes")
        {
        }
    }
}
