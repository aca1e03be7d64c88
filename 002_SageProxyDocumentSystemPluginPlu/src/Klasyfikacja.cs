/*
 * Sets up and uses a fixed classification for bank transfers. UtworzKlasyfikacje saves a
 * dictionary with two elements, a dimension over that dictionary, a classification definition with
 * that one dimension and a classification bound to the documents table, each under a hard-coded
 * identifier. KlasyfikujPrzelewy depends on those same identifiers. It assigns the given transfers
 * the dimension element created first, so the setup has to run before any classification.
 * PobierzPrzelewy in the plugin checks for the classification GUID and calls the setup when it is
 * missing.
 */
using Sage.PL.Documents.DataSetDocuments;
using Symfonia.Common.Defs;
using Symfonia.Common.StructTree.Struct;
using Symfonia.Common.StructTree.Struct.DataSetClasifications;
using System;
using System.Collections.Generic;
using System.Data;

namespace SageProxy.DocumentSystemPlugin.Plugin
{
    public class Klasyfikacja
    {
        public void UtworzKlasyfikacje()
        {
            // Collects the results of the save and add calls. The text passed in labels the
            // result.
            CResult result = new CResult("Klasyfikacje. ");
            IIdentifier idWymiaruStatus;
            IIdentifier IdKlasyfikacja;

            CDict dict = new CDict();
            dict.Name = "PrzelewyWysłaneNB";
            dict.Shortcut = "PrzelewyWysłaneNB";
            dict.Owner = "RalsaVo";
            dict.HasAccount = true;
            dict.Id = new CIdentifier("21fe9579-6948-42c9-aebe-63c28760e44a");
            dict.ExtendedAttributes = new IExAttribute[]{
                new CExAttribute(
                    "attr3",
                    "attribute3",
                    3,
                    true,
                    Guid.NewGuid())
            };
            result.Add(FDicts.SaveDict(dict));

            IElement element = null;
            FElements.NewElement(out element);
            // A new unique shortcut is made on each run, while Id stays fixed, so the element is
            // found by its Id.
            element.Shortcut = SCTUtility.UniqueStringId;
            element.Title = "PrzelewWysłanyZNB";
            // Setting ElementKind to the dictionary's Id places the element in that dictionary.
            element.ElementKind = dict.Id;
            // KlasyfikujPrzelewy assigns transfers to this element Id.
            element.Id = new CIdentifier("b8276097-787a-40a9-9169-4566d8052b85");
            result.Add(FElements.SaveElement(element));

            element = null;
            FElements.NewElement(out element);
            element.Shortcut = SCTUtility.UniqueStringId;
            element.Title = "PrzelewInny";
            element.ElementKind = dict.Id;
            element.Id = new CIdentifier("3511f47c-99f9-4cfa-ace1-c6c204a5e5a3");
            FElements.SaveElement(element);

            IList<IDict> dictionaries = null;
            FDicts.GetDicts(ref dictionaries);

            result.Add(FDimensions.AddDimension("WymiarStatusowNB", "WymiarStatusowNB",
                new Guid("07a961a8-4e6f-48ed-8995-7611e70caecf"),
               new CIdentifier("21fe9579-6948-42c9-aebe-63c28760e44a"), true, out idWymiaruStatus));

            IList<IIdentifier> elements;
            List<IDimension> dimensions;
            FDimensions.GetAllDimensions(out dimensions);
            // The dimension is looked up again by its GUID, which overwrites the identifier
            // returned by AddDimension.
            FDimensions.GetDimensionByGuid(new Guid("07a961a8-4e6f-48ed-8995-7611e70caecf"), out idWymiaruStatus);
            FDimensions.GetElements(idWymiaruStatus, out elements);
            IElement statusElement;
            // Throws if the dimension has no elements, so the elements above must already be
            // saved.
            FElements.GetElement(elements[0], out statusElement);

            CClasificationDef def;
            List<IIdentifier> dim = new List<IIdentifier>();
            dim.Add(idWymiaruStatus);

            def = new CClasificationDef();
            def.Name = "DefinicjaKlasyfikacjiNB";
            def.Description = "DefinicjaKlasyfikacjiNB";
            def.UserGuid = Guid.NewGuid();
            def.Application = "NaszBank";
            def.Owner = "RalsaVo";
            def.Dimensions = dim;
            // AddClasification below refers to this definition by the same literal.
            def.Id = new CIdentifier("a2e5ecb1-5435-474a-a705-56762ed67142");
            result.Add(FClasifications.SaveClasificationDef(def));

            // The table is only created to supply its TableName, which ties the classification to
            // the documents table.
            DocumentsDataTable dt = new DocumentsDataTable();

            Guid GuidKlasyfikacji = new Guid("f7baeaca-6e1e-45b8-98f5-4b42ae952b71");
            result.Add(FClasifications.AddClasification(new CIdentifier("a2e5ecb1-5435-474a-a705-56762ed67142"), GuidKlasyfikacji,
            "Rodzaje przelewów", 
            "Opis: klasyfikacja przelewów", "Przelewy", dt.TableName, true, out IdKlasyfikacja));


            IClasification clas=null;
            result.Add(FClasifications.GetClasification(new CIdentifier("f7baeaca-6e1e-45b8-98f5-4b42ae952b71"), out clas));

            
        }

        /// <summary>
        /// Every row's first column must hold a GUID string for a transfer document. An empty table
        /// sends an empty record list.
        /// </summary>
        public void KlasyfikujPrzelewy(DataTable GuidyDoKlasyfikacji)
        {
            // Exceptions are passed on, so a failure that leaves some or no transfers classified
            // is signalled to the caller.
            try
            {
                List<IIdentifier> records = new List<IIdentifier>(GuidyDoKlasyfikacji.Rows.Count);


                foreach (DataRow row in GuidyDoKlasyfikacji.Rows)
                {
                    records.Add(new CIdentifier(row[0].ToString()));
                }

                IIdentifier idWymiaruStatus = null;
                DimAttributesDataTable attrDt = null;
                FDimensions.GetDimensionByGuid(new Guid("07a961a8-4e6f-48ed-8995-7611e70caecf"), out idWymiaruStatus);
                // The single entry pairs the status dimension with the first element, so each
                // listed record gets that element.
                Dictionary<IIdentifier, IIdentifier> dimClasEl = new Dictionary<IIdentifier, IIdentifier>(1);
                dimClasEl.Add(idWymiaruStatus, new CIdentifier("b8276097-787a-40a9-9169-4566d8052b85"));
                FClasifications.ClasifyRecords(new CIdentifier("f7baeaca-6e1e-45b8-98f5-4b42ae952b71"), records, dimClasEl);
                List<IIdentifier> dimensions = new List<IIdentifier>();
                DataTable classifications = new DataTable();
                FClasifications.GetRecords(new CIdentifier("f7baeaca-6e1e-45b8-98f5-4b42ae952b71"), dimensions, ref classifications);
            }
            catch (Exception Ex)
            {
                // Rethrows with the original stack trace.
                throw;
            }
        }
    }
}
