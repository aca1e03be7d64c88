// Stand-in for the ERP host program's identifiers and call results (Symfonia.Common.Defs), which the
// plug-in 002 uses. The host program can't be had here; only the members 002 calls are declared.
using System;
using System.Collections.Generic;

namespace Symfonia.Common.Defs
{
    /// <summary>Identifies a record of the host database by its GUID.</summary>
    public interface IIdentifier
    {
        Guid GuidId { get; }
        string GuidIdString { get; }
    }

    /// <summary>Two identifiers are equal when their GUIDs are.</summary>
    public class CIdentifier : IIdentifier
    {
        public CIdentifier(string guid)
        {
            GuidId = new Guid(guid);
        }

        public Guid GuidId { get; }

        public string GuidIdString => GuidId.ToString();

        public override bool Equals(object obj) => obj is IIdentifier id && id.GuidId == GuidId;

        public override int GetHashCode() => GuidId.GetHashCode();

        public override string ToString() => GuidIdString;
    }

    /// <summary>Outcome of a host call: failed when it holds an error.</summary>
    public interface IResult
    {
        bool IsError { get; }
        string Message { get; }
    }

    /// <summary>Collects the errors of several host calls under one heading.</summary>
    public class CResult : IResult
    {
        readonly string heading;
        readonly List<string> errors = new List<string>();

        public CResult(string heading)
        {
            this.heading = heading;
        }

        public bool IsError => errors.Count > 0;

        public string Message => heading + string.Join("; ", errors);

        public void Add(IResult result)
        {
            if (result.IsError)
                errors.Add(result.Message);
        }

        internal static CResult Ok => new CResult("");

        internal static CResult Error(string message)
        {
            var result = new CResult("");
            result.errors.Add(message);
            return result;
        }
    }

    public static class SCTUtility
    {
        /// <summary>Throws when the host call failed.</summary>
        public static void Verify(IResult result)
        {
            if (result.IsError)
                throw new Exception(result.Message);
        }

        public static string UniqueStringId => Guid.NewGuid().ToString("N");
    }

    /// <summary>An extra attribute of a dictionary's elements.</summary>
    public interface IExAttribute
    {
        string Name { get; }
    }

    public class CExAttribute : IExAttribute
    {
        public CExAttribute(string name, string description, int number, bool visible, Guid guid)
        {
            Name = name;
            Description = description;
            Number = number;
            Visible = visible;
            Guid = guid;
        }

        public string Name { get; }
        public string Description { get; }
        public int Number { get; }
        public bool Visible { get; }
        public Guid Guid { get; }
    }
}
