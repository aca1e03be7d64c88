/*
 * Reads certificates from a token and signs data with the private key whose CKA_ID matches a
 * certificate's. Each public call first goes through AssertSession, which opens one logged-in,
 * read-only session; every later search, attribute read and signature reuses that session.
 * GetCertificates finds certificate objects and reads each one's CKA_ID and CKA_VALUE through
 * ReadAttributes. Sign finds the matching private key with a template on CKA_ID and CKA_CLASS.
 */
using System;
using System.Collections.Generic;
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using ObjectHandle = Net.Pkcs11Interop.HighLevelAPI.IObjectHandle;
using ObjectAttribute = Net.Pkcs11Interop.HighLevelAPI.IObjectAttribute;
using Session = Net.Pkcs11Interop.HighLevelAPI.ISession;
using Mechanism = Net.Pkcs11Interop.HighLevelAPI.IMechanism;

namespace MIDEVAN_B2B_Card.Vasco
{
    class VascoSmartCardStore : IDisposable
    {
        private VascoSmartCardManager vscManager;

        private VascoSmartCardSlot vscSlot;

        /// <summary>
        /// The PIN is only used until a login succeeds; later calls reuse the session already logged in
        /// and ignore the pin argument.
        /// </summary>
        void AssertSession(byte[] pin)
        {
            // If Login throws, the new session is disposed and the field stays null, so the next
            // call opens a fresh session and tries the PIN it is given.
            if (session == null)
            {
                Session newSession = vscSlot.OpenSession(true);
                try
                {
                    newSession.Login(CKU.CKU_USER, pin);
                }
                catch
                {
                    newSession.Dispose();
                    throw;
                }
                session = newSession;
            }
        }

        private Session session = null;

        internal VascoSmartCardStore(VascoSmartCardManager vscManager, VascoSmartCardSlot vscSlot)
        {
            this.vscSlot = vscSlot;
            this.vscManager = vscManager;
        }

        public byte[] Sign(byte[] pin, byte[] msg, VascoSmartCardCertificate certificate)
        {
            // This has to run first, because the mechanism factory and the private key lookup both
            // go through the session.
            AssertSession(pin);
            // With CKM_SHA256_RSA_PKCS the token computes the SHA-256 hash itself and makes a
            // PKCS#1 v1.5 RSA signature, so msg is the raw data and not a digest.
            Mechanism mechanism = session.Factories.MechanismFactory.Create(CKM.CKM_SHA256_RSA_PKCS);
            ObjectHandle privateKey = FindCorrespondingPrivateKey(certificate);
            return session.Sign(mechanism, privateKey, msg);
        }

        private ObjectHandle FindCorrespondingPrivateKey(VascoSmartCardCertificate certificate)
        {
            // The key is matched by this CKA_ID alone, so a certificate and its key must carry
            // identical ID bytes.
            byte[] certId = certificate.Id;

            ObjectHandle keyObject = FindPrivateKeyById(certId);

            return keyObject;
        }
            
        private ObjectHandle FindPrivateKeyById(byte[] id)
        {
            List<ObjectAttribute> searchTemplate = new List<ObjectAttribute>();

            searchTemplate.Add(session.Factories.ObjectAttributeFactory.Create(CKA.CKA_ID, id));

            // The class filter keeps certificates and public keys that share the same ID out of
            // the result.
            searchTemplate.Add(session.Factories.ObjectAttributeFactory.Create(CKA.CKA_CLASS, (UInt64)CKO.CKO_PRIVATE_KEY));

            List<ObjectHandle> foundObjects = session.FindAllObjects(searchTemplate);

            // Exactly one match is required; none or several throw with the id in hex, so id
            // {0x01, 0xAB} is reported as "01AB".
            switch (foundObjects.Count)
            {
                case 0:
                    {
                        String idHex = ToHex(id);
                        throw new Exception(String.Format("Cannot find a private key for id: {0}", idHex));
                    }
                case 1:
                    {
                        foreach (ObjectHandle objHandle in foundObjects)
                        {
                            return objHandle;
                        }
                        throw new Exception("Oooops!! Not expected: count=1 and the collection is empty");
                    }
                default:
                    {
                        String idHex = ToHex(id);
                        throw new Exception(String.Format("Multiple private keys for id: {0} found {1}", idHex, foundObjects.Count));
                    }
            }
        }

        public List<VascoSmartCardCertificate> GetCertificates(byte[] pin)
        {
            AssertSession(pin);
            List<VascoSmartCardCertificate> result = new List<VascoSmartCardCertificate>();

            List<ObjectHandle> foundObjects = null;

            List<ObjectAttribute> searchTemplate = new List<ObjectAttribute>();
            // CKA_TOKEN true limits the search to objects stored on the token and leaves out
            // session objects.
            searchTemplate.Add(session.Factories.ObjectAttributeFactory.Create(CKA.CKA_TOKEN, true));
            searchTemplate.Add(session.Factories.ObjectAttributeFactory.Create(CKA.CKA_CLASS, (UInt64)CKO.CKO_CERTIFICATE));

            foundObjects = session.FindAllObjects(searchTemplate);

            // A failure reading any one certificate stops the whole call; when nothing matches,
            // the result is an empty list.
            foreach (ObjectHandle certHandle in foundObjects)
            {
                VascoSmartCardCertificate cert = GetCertificate(certHandle);
                result.Add(cert);
            }
            return result;
        }

        private Dictionary<ulong, ObjectAttribute> ReadAttributes(Session session, ObjectHandle objHandle, List<CKA> listAttributesQuery)
        {
            try
            {
                List<ObjectAttribute> listAttr;

                listAttr = session.GetAttributeValue(objHandle, listAttributesQuery);

                Dictionary<ulong, ObjectAttribute> results = ProcessSearchResults(listAttr);

                // A reply whose attribute count differs from the query fails; for example, two
                // requested types with one returned gives sizes 2 and 1.
                if (listAttributesQuery.Count != results.Keys.Count)
                    throw new Exception(String.Format("Query and result have different sizes: query size={0}, result size={1}", listAttributesQuery.Count, results.Keys.Count));

                return results;
            }
            catch (Exception ex)
            {
                // Every failure, including the size check above, is rethrown with the object's
                // handle id and keeps the original as the inner exception.
                throw new Exception(String.Format("Cannot read attributes for object (ObjectId={0})", objHandle.ObjectId), ex);
            }
        }

        /// <summary>
        /// Keys each attribute by its numeric type, and a type that appears twice throws, so the
        /// result has at most one entry per type.
        /// </summary>
        private Dictionary<ulong, ObjectAttribute> ProcessSearchResults(List<ObjectAttribute> listAttr)
        {
            Dictionary<ulong, ObjectAttribute> results = new Dictionary<ulong, ObjectAttribute>();
            foreach (ObjectAttribute a in listAttr)
            {
                try
                {
                    ulong t = a.Type;
                    if (results.ContainsKey(t))
                    {
                        throw new Exception(String.Format("An attribute ({0}) has been returned more than once", a.Type));
                    }
                    results.Add(t, a);
                }
                catch
                {
                    throw;
                }
            }
            return results;
        }

        private VascoSmartCardCertificate GetCertificate(ObjectHandle objHandle)
        {
            try
            {
                List<CKA> listAttrQuery = new List<CKA>();
                listAttrQuery.Add(CKA.CKA_ID);
                listAttrQuery.Add(CKA.CKA_VALUE);
                

                Dictionary<ulong, ObjectAttribute> results = ReadAttributes(this.session, objHandle, listAttrQuery);

                // Indexing throws if the reply lacks either type, and the catch below wraps that
                // error.
                byte[] certId = results[(ulong)CKA.CKA_ID].GetValueAsByteArray();
                byte[] certValue = results[(ulong)CKA.CKA_VALUE].GetValueAsByteArray();
                
                VascoSmartCardCertificate cert = new VascoSmartCardCertificate(objHandle, certId, certValue);

                return cert;
            }
            catch (Exception ex)
            {
                // Errors from ReadAttributes arrive already wrapped, so the final exception can
                // nest two levels of context.
                throw new Exception(String.Format("Cannot get certificate data. ObjectId={0}", objHandle.ObjectId), ex);
            }
        }

        public void Dispose()
        {
            if (session != null)
                session.Dispose();
        }

        private static string ToHex(byte[] bytes)
        {
            var c = new char[bytes.Length * 2];
            int b;
            for (var i = 0; i < bytes.Length; i++)
            {
                b = bytes[i] >> 4;
                // Hex digit without branching: for b below 10, (b-10)>>31 is -1, so & -7 gives -7
                // and 55+b-7 lands on '0'..'9'; for 10 to 15 it gives 0, so 55+b is 'A'..'F'. For
                // 0x3C, 3 gives 51 ('3') and 12 gives 67 ('C').
                c[i * 2] = (char)(55 + b + (((b - 10) >> 31) & -7));
                b = bytes[i] & 0xF;
                c[i * 2 + 1] = (char)(55 + b + (((b - 10) >> 31) & -7));
            }
            return new string(c);
        }
    }
}
