// Stands in for the routes of the REST API: belnolio/* (paged REST collections,
// child collections, lock, commit, posting ...) and services/* (the "Entity:Field" API in its
// EntityObjectContainer envelope). All answers are made from the records the stand-in holds.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace RestApiStub
{
    public partial class RestApiServer
    {
        /// <summary>Journal types in the order of the SDK enum, to compare a stored number with a sent name.</summary>
        static readonly string[] JournalTypes = { "Proposal", "Quotation", "OpenOrder", "Confirmation", "PickingList", "PickRegister", "Physical", "Invoice" };

        // ---- belnolio/* ----

        object Belnolio(string method, string[] s, NameValueCollection q, JToken body, ApiUser user, ref int status)
        {
            int n = s.Length;
            string last = s[n - 1].ToLowerInvariant();
            if (n == 2 && last == "ping" && method == "GET") return new JObject { ["ServerTimeUtc"] = DateTime.UtcNow };
            if (n == 2 && last == "companies" && method == "GET") return Clone(Coll(Key(s, 2)));
            if (n == 3 && Is(s[1], "print") && last == "labels" && method == "GET") return Clone(Coll(Key(s, 3)));
            if (n == 3 && Is(s[1], "print") && last == "label" && method == "POST") return CreateRecord(s, body).DeepClone();
            if (n == 5 && Is(s[2], "print") && Is(s[3], "deliveryNote") && method == "GET")
                return (Find(Key(s, 2), s[4]) ?? throw NotFound(s)).DeepClone();
            if (n == 4 && new[] { "lock", "unlock", "commit", "posting", "latest-journal", "frakt-export", "change-standard-location" }.Contains(last))
            {
                status = 200;
                var record = Find(Key(s, 2), s[2]) ?? throw NotFound(s);
                locks.TryGetValue(record, out var owner);
                var lockedByOther = owner != null && owner != user;
                switch (last + " " + method)
                {
                    case "lock PUT":
                        if (!lockedByOther) locks[record] = owner = user;
                        return LockStatus(!lockedByOther, owner, user);
                    case "unlock PUT":
                        if (lockedByOther) throw new HttpError(409, "Locked by " + owner.UserName);
                        locks.Remove(record);
                        return LockStatus(true, null, user);
                    case "commit PUT":
                        if (lockedByOther) throw new HttpError(409, "Locked by " + owner.UserName);
                        var posted = record.Property("posted", Oic);
                        if (posted != null && posted.Value.Type == JTokenType.Boolean && (bool)posted.Value) throw new HttpError(409, "Journal " + s[2] + " is already committed");
                        Set(record, "Posted", true);
                        return record.DeepClone();
                    case "posting POST":
                        if (lockedByOther) throw new HttpError(409, "Locked by " + owner.UserName);
                        var journal = (body as JObject)?.DeepClone() as JObject ?? new JObject();
                        if (Empty(journal.GetValue("JournalId", Oic))) Set(journal, "JournalId", Guid.NewGuid().ToString());
                        var stored = (JObject)journal.DeepClone();
                        Set(stored, "Id", journal.GetValue("JournalId", Oic));
                        Set(stored, Singular(s[1]) + "Id", s[2]);
                        stored["PostingDate"] = DateTime.Now;
                        Coll(JournalsOf(s)).Add(stored);
                        status = 201;
                        return journal;
                    case "latest-journal GET":
                        var wanted = q["journalType"];
                        var latest = Coll(JournalsOf(s)).OfType<JObject>().LastOrDefault(j => Is(Str(j.GetValue(Singular(s[1]) + "Id", Oic)), s[2])
                            && (wanted == null || !(j.GetValue("JournalType", Oic) is JToken type) || Is(type.Type == JTokenType.Integer ? JournalTypes.ElementAtOrDefault((int)type) : Str(type), wanted)));
                        return Str((latest ?? throw new HttpError(404, "No journal for " + s[2])).GetValue("JournalId", Oic));
                    case "frakt-export GET":
                        return record.DeepClone();
                    case "change-standard-location PUT":
                        var change = body as JObject ?? throw new HttpError(400, "Standard location expected");
                        if (!(record.GetValue("ProductStandardLocations", Oic) is JArray locations)) Set(record, "ProductStandardLocations", locations = new JArray());
                        var warehouse = Str(change.GetValue("WarehouseId", Oic));
                        var entry = locations.OfType<JObject>().FirstOrDefault(l => Is(Str(l.GetValue("WarehouseId", Oic)), warehouse));
                        if (entry == null) locations.Add(entry = new JObject { ["Id"] = Guid.NewGuid().ToString() });
                        Merge(entry, change);
                        return entry.DeepClone();
                }
                throw new HttpError(405, method + " not allowed on " + string.Join("/", s));
            }
            if (n % 2 == 0)
            {
                if (n > 2 && Find(Key(s, n - 2), s[n - 2]) == null) throw NotFound(s);
                var key = Key(s, n);
                if (method == "GET") return Page(Query(Coll(key), q), q);
                if (method == "POST")
                    return body is JArray many ? Clone(many.Select(r => CreateRecord(s, r))) : CreateRecord(s, body).DeepClone();
            }
            else if (n > 2)
            {
                var key = Key(s, n - 1);
                var record = Find(key, s[n - 1]) ?? throw NotFound(s);
                if (method == "GET") return record.DeepClone();
                if (method != "PUT" && method != "DELETE") throw new HttpError(405, method + " not allowed on " + string.Join("/", s));
                if (locks.TryGetValue(record, out var owner) && owner != user) throw new HttpError(409, "Locked by " + owner.UserName);
                if (method == "DELETE") { Remove(key, record); return null; }
                Merge(record, body as JObject ?? throw new HttpError(400, "JSON object expected"));
                return record.DeepClone();
            }
            throw new HttpError(405, method + " not allowed on " + string.Join("/", s));
        }

        /// <summary>Stores a posted record: a new Id (Guid) and business key ("SalesOrderId", "JournalId") when empty, and the parent key on child records.</summary>
        JObject CreateRecord(string[] s, JToken body)
        {
            var record = body as JObject ?? throw new HttpError(400, "JSON object expected");
            int n = s.Length;
            var key = Key(s, n);
            var id = record.Property("id", Oic);
            if (id == null || Empty(id.Value)) Set(record, "Id", Guid.NewGuid().ToString());
            else if (Find(key, Str(id.Value)) != null) throw new HttpError(409, "Record " + Str(id.Value) + " already exists in " + key);
            var name = Singular(s[n - 1]);
            foreach (var business in new[] { name + "Id", name.EndsWith("Journal") ? "JournalId" : null })
                if (business != null && record.Property(business, Oic) is JProperty p && Empty(p.Value)) p.Value = Next();
            if (n > 2 && n % 2 == 0)
            {
                var parent = Singular(s[n - 3]);
                var fk = parent.EndsWith("Journal") ? "JournalId" : "FK_" + parent + "Id";
                if (Empty(record.GetValue(fk, Oic))) Set(record, fk, s[n - 2]);
            }
            if (record.GetValue("serial", Oic) is JToken serial && Empty(record.GetValue("FK_SerialId", Oic))) record["FK_SerialId"] = serial.DeepClone();
            Coll(key).Add(record);
            return record;
        }

        static JObject LockStatus(bool successful, ApiUser owner, ApiUser me) => new JObject
        {
            ["LockAttemptSuccessful"] = successful, ["IsLocked"] = owner != null, ["LockedByID"] = owner?.UserId ?? Guid.Empty.ToString(),
            ["LockedByName"] = owner?.UserName, ["IsLockedByMe"] = owner == me
        };

        /// <summary>"sales-orders" -> "SalesOrder", "product-stock-take-journals" -> "ProductStockTakeJournal".</summary>
        static string Singular(string segment)
        {
            var name = string.Concat(segment.Split('-').Select(w => w.Length == 0 ? w : char.ToUpperInvariant(w[0]) + w.Substring(1)));
            return name.EndsWith("ches") || name.EndsWith("sses") ? name.Substring(0, name.Length - 2) : name.TrimEnd('s');
        }

        /// <summary>Where postings of an order collection go: "sales-orders" -> "belnolio/sales-order-journals".</summary>
        static string JournalsOf(string[] s) => "belnolio/" + s[1].TrimEnd('s') + "-journals";

        /// <summary>
        /// The list query: "query" searched in the "search_field"/"SearchProperty" property (all text
        /// properties when the records have no such property); other parameters compared with the
        /// record property of that name when the records have one.
        /// </summary>
        static IEnumerable<JToken> Query(IEnumerable<JToken> records, NameValueCollection q)
        {
            var rows = records.OfType<JObject>().ToList();
            string text = q["query"], field = q["search_field"] ?? q["SearchProperty"];
            if (!string.IsNullOrEmpty(text))
                rows = rows.Where(r => (field != null && r.GetValue(field, Oic) is JToken f ? new[] { f } : r.Properties().Select(p => p.Value))
                    .Any(v => v.Type == JTokenType.String && Str(v).IndexOf(text, Oic) >= 0)).ToList();
            foreach (var name in q.AllKeys.Where(k => !new[] { "PageNumber", "PageSize", "query", "search_field", "SearchProperty", "skip" }.Contains(k, StringComparer.OrdinalIgnoreCase)))
            {
                var value = q[name];
                if (!rows.Any(r => r.GetValue(name, Oic) != null)) continue;
                rows = rows.Where(r => r.GetValue(name, Oic) is JToken v && (Is(Str(v), value)
                    || v.Type == JTokenType.Integer && !long.TryParse(value, out _))).ToList();
            }
            return rows;
        }

        static JObject Page(IEnumerable<JToken> records, NameValueCollection q)
        {
            int page = Number(q, "PageNumber", 1), size = Number(q, "PageSize", 50);
            var all = records.ToList();
            return new JObject
            {
                ["Data"] = Clone(all.Skip((page - 1) * size).Take(size)),
                ["Meta"] = new JObject { ["TotalCount"] = all.Count, ["PageSize"] = size, ["CurrentPage"] = page, ["ServerTimeUtc"] = DateTime.UtcNow }
            };
        }

        static int Number(NameValueCollection q, string name, int fallback)
        {
            if (q[name] == null) return fallback;
            if (!int.TryParse(q[name], out var value) || value < 1) throw new HttpError(400, name + " must be a number from 1");
            return value;
        }

        // ---- services/* ----

        /// <summary>Per services collection: id field, create answer key, list key, single-record key, parent key field.</summary>
        static readonly Dictionary<string, string[]> ServiceCollections = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            ["businessrelations"] = new[] { "BusinessRelation:BusinessRelationID", "businessRelationId", "BusinessRelations", null, null },
            ["addresses"] = new[] { "BusinessRelationAddress:ID", "businessRelationAddressID", "BusinessRelationAddreses", null, "BusinessRelationAddress:FK_BusinessRelationID" },
            ["documentreceivers"] = new[] { "BusinessRelationDocumentReceiver:ID", "contactPersonId", "BusinessRelationDocumentReceivers", null, null },
            ["communicationforms"] = new[] { "CommunicationForm:ID", "CommunicationFormId", "CommunicationForms", null, null },
            ["contactPersons"] = new[] { "ContactPerson:ContactPersonId", "ContactPersonId", null, null, "ContactPerson:BusinessRelationId" },
            ["customers"] = new[] { "Customer:CustomerID", "customerId", "Customers", "customer", "Customer:FK_BusinessRelationId" },
            ["transactions"] = new[] { "CustomerTransaction:ID", "id", "CustomerTransactions", null, null },
            ["communicationtypes"] = new[] { "CommunicationType:ID", "id", "communicationTypes", null, null },
            ["Countries"] = new[] { "Country:CountryId", "id", "Countries", null, null },
            ["currencies"] = new[] { "Currency:CurrencyId", "id", "Currencies", null, null },
            ["languages"] = new[] { "Language:LanguageId", "id", "Languages", null, null },
            ["salesorderjournals"] = new[] { "SalesOrderJournal:ID", "id", "SalesOrderJournals", "SalesOrderJournal", null },
            ["products"] = new[] { "Product:ProductId", "id", "Products", null, null },
            ["rentalagreements"] = new[] { "SMSRentalAgreement:RentalAgreementId", "rentalAgreementId", "RentalAgreements", null, null },
            ["lines"] = new[] { "SMSRentalAgreementLine:ID", "id", "Lines", null, "SMSRentalAgreementLine:FK_RentalAgreementId" },
            ["saleslines"] = new[] { "SMSRentalAgreementSalesLine:ID", "id", "SalesLines", null, "SMSRentalAgreementSalesLine:FK_RentalAgreementId" },
            ["serviceobjects"] = new[] { "SMSServiceObject:ServiceObjectID", "id", "ServiceObjects", null, null },
        };

        const string BusinessRelations = "services/BusinessRelation/businessrelations";

        object Services(string method, string[] s, NameValueCollection q, JToken body, ref int status)
        {
            int n = s.Length;
            bool get = method == "GET";
            if (n == 3 && Is(s[2], "pickableworkorders") && get) return Page(Query(Coll(Key(s, 3)), q), q)["Data"];
            if (n == 4 && Is(s[2], "rentalagreements") && Is(s[3], "exists") && get)
            {
                var date = Day(q["Date"]);
                var external = q["ExternalOrderId"] ?? throw new HttpError(400, "ExternalOrderId is required");
                var exists = Coll(Key(s, 3)).OfType<JObject>().Any(r => Is(Str(r.GetValue("OrderHeader:OrderHeaderExternalOrder", Oic)), external)
                    && ToDate(r.GetValue("OrderHeader:OrderHeaderOrderDate", Oic))?.Date == date);
                return new JObject { ["rentalAgreementExists"] = exists ? "True" : "False" };
            }
            if (n == 4 && Is(s[2], "customers") && Is(s[3], "transactions") && get) return Transactions(Key(s, 4), null, q);
            if (n == 5 && Is(s[2], "customers") && Is(s[4], "transactions") && get)
                return Transactions(Key(s, 3) + "/transactions", s[3], q);
            if (n == 5 && Is(s[2], "products") && Is(s[4], "commodityCode") && get)
                return Str((Find(Key(s, 3), s[3], "Product:ProductId") ?? throw NotFound(s)).GetValue("Product:FK_CommodityCodeId", Oic)) ?? "";
            if (n == 4 && (Is(s[2], "contactPersons") || Is(s[2], "customers") && method == "POST"))
            {
                // contactPersons/{businessRelationId} and POST customers/{businessRelationId}: records of one business relation.
                if (Find(BusinessRelations, s[3], ServiceCollections["businessrelations"][0]) == null) throw NotFound(s);
                var config = ServiceCollections[s[2]];
                // A new customer is numbered by its business relation: the program reads CustomerID as the organisation number.
                if (method == "POST" && Is(s[2], "customers") && body is JObject customer && Empty(customer.GetValue(config[0], Oic))) Set(customer, config[0], s[3]);
                if (method == "POST") return CreateService(Key(s, 3), config, body, s[3]);
                if (!get) throw new HttpError(405, method + " not allowed on " + string.Join("/", s));
                return new JArray(Coll(Key(s, 3)).OfType<JObject>().Where(r => Is(Str(r.GetValue(config[4], Oic)), s[3])).Select(r => new JObject
                {
                    ["ContactPersonId"] = r.GetValue(config[0], Oic),
                    ["FullName"] = string.Join(" ", new[] { "FirstName", "MiddleName", "LastName" }.Select(f => Str(r.GetValue("ContactPerson:" + f, Oic))).Where(v => !string.IsNullOrEmpty(v)))
                }));
            }
            if (n % 2 == 1)
            {
                if (n > 3 && Find(Key(s, n - 2), s[n - 2], Config(s[n - 3])[0]) == null) throw NotFound(s);
                var config = Config(s[n - 1]);
                var key = Key(s, n);
                if (get) return new JObject { [config[2] ?? s[n - 1]] = Clone(Filter(Coll(key), q["filter"])) };
                if (method == "POST")
                    return body is JArray many ? (object)new JArray(many.Select(r => CreateService(key, config, r, n > 3 ? s[n - 2] : null)))
                        : CreateService(key, config, body, n > 3 ? s[n - 2] : null);
            }
            else
            {
                var config = Config(s[n - 2]);
                var key = Key(s, n - 1);
                var record = Find(key, s[n - 1], config[0]) ?? throw NotFound(s);
                if (get) return config[3] != null ? new JObject { [config[3]] = record.DeepClone() } : record.DeepClone();
                if (method == "DELETE") { Remove(key, record); return null; }
                if (method == "PUT")
                {
                    Merge(record, body as JObject ?? throw new HttpError(400, "JSON object expected"), config[0]);
                    return record.DeepClone();
                }
            }
            throw new HttpError(405, method + " not allowed on " + string.Join("/", s));
        }

        static string[] Config(string collection) =>
            ServiceCollections.TryGetValue(collection, out var config) ? config : new[] { null, "id", null, null, null };

        /// <summary>Stores a services record: a new id when none is sent (Guid for ":ID" fields, else a number), the parent key when given.</summary>
        JObject CreateService(string key, string[] config, JToken body, string parentId)
        {
            var record = body as JObject ?? throw new HttpError(400, "JSON object expected");
            var idName = config[0] ?? "ID";
            var id = Str(record.GetValue(idName, Oic));
            if (Empty(record.GetValue(idName, Oic))) Set(record, idName, id = idName.EndsWith(":ID") ? Guid.NewGuid().ToString() : Next());
            else if (Find(key, id, idName) != null) throw new HttpError(409, idName + " " + id + " already exists");
            if (parentId != null && config[4] != null && Empty(record.GetValue(config[4], Oic))) Set(record, config[4], parentId);
            Coll(key).Add(record);
            return new JObject { [config[1]] = id };
        }

        /// <summary>
        /// Customer transactions, of one customer when given; with "date" only those on or after it,
        /// by posting date when "dateIsPostingDate" is True, else by closed date.
        /// </summary>
        JObject Transactions(string key, string customerId, NameValueCollection q)
        {
            IEnumerable<JObject> rows = Coll(key).OfType<JObject>();
            if (customerId != null) rows = rows.Where(r => Is(Str(r.GetValue("CustomerTransaction:FK_CustomerId", Oic)), customerId));
            if (q["date"] != null)
            {
                var date = Day(q["date"]);
                var field = Is(q["dateIsPostingDate"], "True") ? "Transaction:Transaction_CustomerTransactionPostingDate" : "Transaction_CustomerSupplier:Transaction_CustomerClosedDate";
                rows = rows.Where(r => ToDate(r.GetValue(field, Oic)) >= date);
            }
            return new JObject { ["CustomerTransactions"] = Clone(rows) };
        }

        static DateTime Day(string text) => DateTime.TryParseExact(text, "yyyy-MM-dd", Inv, DateTimeStyles.None, out var day) ? day
            : throw new HttpError(400, "A date yyyy-MM-dd is required, got: " + text);
    }
}
