/*
 * Turns a filter name and its text values into a list of document feature conditions on bank
 * transfer documents, which PobierzPrzelewy passes to the document provider to narrow the
 * transfers it fetches. Each filter name matches one feature, either the recipient name, the
 * module code, the realization date or the amount. The conditions build up in an instance field,
 * so each call on the same instance adds to those already made.
 */
using SageProxy.Interfaces;
using Symfonia.Common.DAL;
using Symfonia.Common.Defs;
using Sage.PL.BankTransfer.Service;
using Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Clasifications;
using Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dimensions;
using Symfonia.Common.DAL.Functions;
using Sage.PL.Documents;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Data;

namespace SageProxy.DocumentSystemPlugin.Plugin
{
    public class Filtry
    {
        /// <summary>
        /// The name must match exactly, including case and the Polish letters. A name that matches
        /// none of the four branches adds nothing, so a fresh instance returns an empty list and no
        /// filter is applied.
        /// </summary>
        public List<ICondition> UstawFiltr(string FiltrXml, string[] WartosciXml, DataTable GuidyWBazie)
        {

            if (FiltrXml == "Kontrahent")
            {
                // Each value adds its own Contains condition on the recipient name, so an empty
                // array adds none.
                for (int i = 0; i < WartosciXml.Length; i++)
                {
                    conditions.Add(new DocumentFeatureCondition(
        new DocumentFeatureColumn(BankTransferDocument.Guid, RecipientName.Guid),
                    SSOperationType.Contains, WartosciXml[i]));
                }
            }

            if (FiltrXml == "Moduł")
            {
                // Only the first value is used, and an empty array throws
                // IndexOutOfRangeException.
                conditions.Add(new DocumentFeatureCondition(
        new DocumentFeatureColumn(BankTransferDocument.Guid, ModuleCode.Guid),
                    SSOperationType.Equal, WartosciXml[0]));
            }

            if (FiltrXml == "Data realizacji")
            {
                // WartosciXml must hold at least two values: index 0 is the inclusive lower bound
                // and index 1 the inclusive upper bound. For example, ["2016-01-01", "2016-01-31"]
                // gives two conditions on the realization date.
                conditions.Add(new DocumentFeatureCondition(
        new DocumentFeatureColumn(BankTransferDocument.Guid, RealizationDate.Guid),
                    SSOperationType.GreaterOrEqualThan, WartosciXml[0]));
                conditions.Add(new DocumentFeatureCondition(
        new DocumentFeatureColumn(BankTransferDocument.Guid, RealizationDate.Guid),
                    SSOperationType.LessOrEqualThan, WartosciXml[1]));
            }

            if (FiltrXml == "Kwota")
            {
                // Same inclusive range as the date branch, on the amount feature: value 0 is the
                // minimum and value 1 the maximum.
                conditions.Add(new DocumentFeatureCondition(
        new DocumentFeatureColumn(BankTransferDocument.Guid, Amount.Guid),
                    SSOperationType.GreaterOrEqualThan, WartosciXml[0]));
                conditions.Add(new DocumentFeatureCondition(
        new DocumentFeatureColumn(BankTransferDocument.Guid, Amount.Guid),
                    SSOperationType.LessOrEqualThan, WartosciXml[1]));
            }

            return conditions;

        }


        List<ICondition> conditions = new List<ICondition>();

    }
}
