/*
 * Turns a SOAP response string into result objects. Parse finds the soapenv:Body and switches on
 * each element's qualified name. For a known response element it hands a ReadSubtree reader to one
 * of the static helpers and returns what the last matched helper produced. Most helpers scan for
 * "result" or "records" elements and build SalesforceRecord objects through ParseRecord, which
 * maps child elements into a field dictionary and recurses into typed sub-records and "__r" nested
 * query results. Records are gathered in dictionaries keyed by Id, then exposed as an array on a
 * QueryResult or ScanBarcodeResponse. Every helper starts with Read, because a fresh subtree
 * reader sits before its wrapper element.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Collections.Generic;

namespace Dalvotra.SalesforceConnect
{

	/// <summary>
	/// All members are static and share no state; the only thing passed between them is the
	/// XmlReader, whose position after each call is what the caller relies on.
	/// </summary>
	public class ParseXmlToClass
	{



		public static Object		Parse(String xmlString)
		{
			// Stays null when no handled response element is met, for example when ReadToFollowing
			// finds no soapenv:Body and leaves the reader at end of input, so the loop below never
			// runs.
			Object			result = null;
			// Dropping comments, processing instructions and whitespace-only text lets every
			// helper treat the next node after a tag as either an element, an end tag or real
			// text.
			var 			settings = new XmlReaderSettings {
				IgnoreComments = true,
				IgnoreProcessingInstructions = true,
				IgnoreWhitespace = true
			};
			using (var 	reader = XmlReader.Create(new StringReader(xmlString), settings))
			{
				// Matches on the qualified name, so the Body element must carry the soapenv prefix
				// to be found.
				reader.ReadToFollowing("soapenv:Body");
				// Disposing a subtree reader leaves the outer reader on that subtree's end tag, so
				// after a handled case this Read moves on past it to the closing Body and Envelope
				// tags; a second response element in the body would overwrite result.
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						// reader.Name includes any prefix, so a response element written as
						// "ns:queryResponse" matches no case and reaches the default throw.
						switch (reader.Name)
						{
							// No helper runs for this name, and this case leaves result as it was.
							case "AddTrackingDetailResponse":
								break;
							// queryResponse and queryMoreResponse have the same shape and both go
							// through ParseQuery.
							case "queryResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseQuery(_reader);
								}
								break;
							case "queryMoreResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseQuery(_reader);
								}
								break;
							// These four response names share the user-info parser; only the
							// element names it lists are copied, everything else is walked over.
							case "loginResponse":
							case "describeLayoutResponse":
							case "describeSObjectsResponse":
							case "getUserInfoResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseGetUserInfoResponse(_reader);
								}
								break;
							// Both names produce a SalesforceFault with hasFault set to true.
							case "getDeletedResponse":
							case "soapenv:Fault":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseFaultResponse(_reader);
								}
								break;
							// Update, create and upsert results all go through CreateResponse,
							// which keeps only results that carry a non-empty id.
							case "updateResponse":
							case "createResponse":
							case "upsertResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = CreateResponse(_reader);
								}
								break;
							case "deleteResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = DeleteResponse(_reader);
								}
								break;
							// ParseScanBarcodeResponse also keeps the xsi:type of each result as
							// the record's object name; many later cases reuse it.
							case "ScanBarcodeResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "ScanBarcodeAuditResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;	
							// Barcode history responses are read as plain lists of result records.
							case "RetrieveBarcodeHistoryResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveNotifiesResponse(_reader);
								}
								break;
							case "RetrieveBarcodeHistoryforAdvancedExpiryResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveNotifiesResponse(_reader);
								}
								break;
							case "RetrieveNotifiesResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveNotifiesResponse(_reader);
								}
								break;
							// Department and item info responses share the same result-list
							// parser.
							case "RetrieveDepartmentsResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveDepartmentsResponse(_reader);
								}
								break;
							case "RetrieveItemInfoResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveDepartmentsResponse(_reader);
								}
								break;
							// Both inventory responses use the site, department and item hierarchy
							// parsers.
							case "RetrieveInventoryResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveInventoryResponse(_reader);
								}
								break;
							case "RetrieveAuditInventoryResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveInventoryResponse(_reader);
								}
								break;
							case "RetrieveOrderHistoryResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveOrderHistoryResponse(_reader);
								}
								break;
							case "RetrieveAvailableOrdersResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveOrderHistoryResponse(_reader);
								}
								break;
							case "RetrieveOrderDetailDataResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveOrderDetailDataResponse(_reader);
								}
								break;
							case "PlaceOrderResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParsePlaceOrderResponse(_reader);
								}
								break;
							// ParseSendNotificationResponse yields at most one record, holding the
							// raw text of the first result element under the key "success".
							case "SendNotificationResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseSendNotificationResponse(_reader);
								}
								break;
							case "SendUpdateNotificationResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseSendNotificationResponse(_reader);
								}
								break;
							case "UpdateContactFieldsResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseSendNotificationResponse(_reader);
								}
								break;
							// Unlike the other cases, the response element goes straight to
							// ParseRecord, so the returned object is one SalesforceRecord, not a
							// collection, and reading stops at the first closing "result" tag.
							case "QueryUserFieldsResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRecord(_reader, "result");
								}
								break;
							case "RetrieveFavoritesSiteListResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveFavoritesSiteListResponse(_reader);
								}
								break;
							// This parser keys records by position instead of Id, so results
							// without an Id are kept.
							case "QueryBarcodesFromServitraxResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseQueryBarcodesFromServitraxResponse(_reader);
								}
								break;
							case "ALCCreateResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ALCCreateResponse(_reader);
								}
								break;
							// These four names yield at most one record with the text of the first
							// result under the key "status".
							case "RetrieveExistentContactResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveExistentContactResponse(_reader);
								}
								break;
							case "CreateAuditCaseResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveExistentContactResponse(_reader);
								}
								break;
							case "RetrieveHistoryContactNameResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveExistentContactResponse(_reader);
								}
								break;
							case "GetCustomSettingsResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseRetrieveExistentContactResponse(_reader);
								}
								break;
							// More operations whose answer is read as a single text value under
							// "success".
							case "RetrieveCaseReasonsResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseSendNotificationResponse(_reader);
								}
								break;
							case "SubmitAnIssueResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseSendNotificationResponse(_reader);
								}
								break;							
							case "UpdateProfileSettingsResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseSendNotificationResponse(_reader);
								}
								break;
							case "AttachPODtoOrderResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseSendNotificationResponse(_reader);
								}
								break;
							case "SavePODAsPDFResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseSendNotificationResponse(_reader);
								}
								break;
							case "SendTransactionReportResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseSendNotificationResponse(_reader);
								}
								break;
							case "GetAllCylinderPicturesAndColorsResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseSendNotificationResponse(_reader);
								}
								break;
							case "CreateBHOnStatusChangeResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseSendNotificationResponse(_reader);
								}
								break;
							case "CreateAdvancedNotificationBHResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseSendNotificationResponse(_reader);
								}
								break;
							// From here on, responses are read by ParseScanBarcodeResponse, which
							// also sets size when no record was kept.
							case "RetrieveBarcodesForOfflineResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "RetrievePORecordsResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "CreatePORecordResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "GetOrderLineItemRecordsInfoResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "SaveCurrentUserPrefferedSiteResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "GetCoAResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "LinkCoAToBarcodeResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "GetItemsResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "SetItemForBarcodeResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "SendNotificationToUserResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "UpdateUserFieldsResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "UpdateBarcodeResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "CreateErrorLogResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							case "UpdateFavoriteProductSaveResponse":
								using (var _reader = reader.ReadSubtree())
								{
									result = ParseScanBarcodeResponse(_reader);
								}
								break;
							// Any other element name is logged through SFCDebug and aborts parsing
							// with NotImplementedException, so a new operation needs its own case
							// here before its response can be read.
							default:
								SalesForceConnectUtilities.SFCDebug("Not implemented handler for "+reader.Name);
								throw new NotImplementedException("Not implemented handler for "+reader.Name);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Reads the Fault subtree by local name, so prefixes on the fault elements do not matter.
		/// Text and number fields are read with ReadElementContent calls, which leave the reader
		/// past the end tag; that is why those cases use continue and skip the trailing Read.
		/// </summary>
		static			Object		ParseFaultResponse(XmlReader reader)
		{
			// Moves the fresh subtree reader onto the Fault element itself.
			reader.Read();
			var 			fault = new SalesforceFault();
			while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					switch (reader.LocalName)
					{
						case "faultcode":
							fault.faultCode = reader.ReadElementContentAsString();
							continue;
						case "faultstring":
							fault.faultMessage = reader.ReadElementContentAsString();
							continue;
						// Steps into detail so that exceptionCode, exceptionMessage, row and
						// column inside it are reached on the next passes.
						case "detail":
							reader.Read();
							continue;
						case "exceptionCode":
							fault.detail.exceptionCode = reader.ReadElementContentAsString();
							continue;
						case "exceptionMessage":
							fault.detail.exceptionMessage = reader.ReadElementContentAsString();
							continue;
						case "row":
							// ReadElementContentAsInt throws if the text is not an integer, which
							// ends the whole Parse call.
							fault.detail.row = reader.ReadElementContentAsInt();
							continue;
						case "column":
							fault.detail.column = reader.ReadElementContentAsInt();
							continue;
						// Unknown elements, including the Fault element and any wrapper inside
						// detail, are entered by a single Read, so their children are still
						// matched at whatever depth they sit.
						default:
							reader.Read();
							continue;
					}
				}
				// End tags and other non-start nodes are stepped over one at a time.
				reader.Read();
			}
			// Set whatever was found, even when no child element matched.
			fault.hasFault = true;
			return fault;
		}

		/// <summary>
		/// Copies known elements of a user-info style response into a GetUserInfoResult, matching
		/// each by qualified name at any depth below the response element.
		/// </summary>
		static			Object		ParseGetUserInfoResponse(XmlReader reader)
		{
			reader.Read();
			var 			userInfo = new SalesforceConnect.GetUserInfoResult();
			while (!reader.EOF)
			{
				// The first closing "result" tag ends the loop, so fields after it are not read;
				// without such a tag the loop runs to the end of the subtree.
				if (reader.Name == "result" && reader.NodeType == XmlNodeType.EndElement) break;
				if (reader.IsStartElement())
				{
					switch (reader.Name)
					{
						case "accessibilityMode":
							// Boolean content accepts the XML schema forms true, false, 1 and 0;
							// any other text throws and ends Parse.
							userInfo.accessibilityMode = reader.ReadElementContentAsBoolean();
							continue;
						case "currencySymbol":
							userInfo.currencySymbol = reader.ReadElementContentAsString();
							continue;
						case "orgAttachmentFileSizeLimit":
							// Integer fields throw on non-numeric text, which also ends Parse.
							userInfo.orgAttachmentFileSizeLimit = reader.ReadElementContentAsInt();
							continue;
						case "orgDefaultCurrencyIsoCode":
							userInfo.orgDefaultCurrencyIsoCode = reader.ReadElementContentAsString();
							continue;
						case "orgDisallowHtmlAttachments":
							userInfo.orgDisallowHtmlAttachments = reader.ReadElementContentAsBoolean();
							continue;
						case "orgHasPersonAccounts":
							userInfo.orgHasPersonAccounts = reader.ReadElementContentAsBoolean();
							continue;
						case "organizationId":
							userInfo.organizationId = reader.ReadElementContentAsString();
							continue;
						case "organizationMultiCurrency":
							userInfo.organizationMultiCurrency = reader.ReadElementContentAsBoolean();
							continue;
						case "organizationName":
							userInfo.organizationName = reader.ReadElementContentAsString();
							continue;
						case "profileId":
							userInfo.profileId = reader.ReadElementContentAsString();
							continue;
						case "roleId":
							userInfo.roleId = reader.ReadElementContentAsString();
							continue;
						case "sessionSecondsValid":
							userInfo.sessionSecondsValid = reader.ReadElementContentAsInt();
							continue;
						case "userDefaultCurrencyIsoCode":
							userInfo.userDefaultCurrencyIsoCode = reader.ReadElementContentAsString();
							continue;
						case "userEmail":
							userInfo.userEmail = reader.ReadElementContentAsString();
							continue;
						case "userFullName":
							userInfo.userFullName = reader.ReadElementContentAsString();
							continue;
						case "userId":
							userInfo.userId = reader.ReadElementContentAsString();
							continue;
						case "userLanguage":
							userInfo.userLanguage = reader.ReadElementContentAsString();
							continue;
						case "userLocale":
							userInfo.userLocale = reader.ReadElementContentAsString();
							continue;
						case "userName":
							userInfo.userName = reader.ReadElementContentAsString();
							continue;
						case "userTimeZone":
							userInfo.userTimeZone = reader.ReadElementContentAsString();
							continue;
						case "userType":
							userInfo.userType = reader.ReadElementContentAsString();
							continue;
						case "userUiSkin":
							userInfo.userUiSkin = reader.ReadElementContentAsString();
							continue;
						// Unknown elements, such as wrappers, are entered by one Read so their
						// children are still matched.
						default:
							reader.Read();
							continue;
					}
				}
				reader.Read();
			}
			return userInfo;
		}

		/// <summary>
		/// Reads a query or queryMore result: done, size and queryLocator are copied from the XML
		/// as given, and each records element becomes one SalesforceRecord through ParseRecord.
		/// </summary>
		static			Object		ParseQuery(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			// Keyed by SFDC_ID so a record id appears once; records with no Id are never added.
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();
            while (!reader.EOF)
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					string		queryLocator = null;
					switch (reader.Name)
					{
						// These cases use continue because ReadElementContent already moved past
						// the end tag; the trailing Read would otherwise step over the next
						// sibling, such as the first records element.
						case "done":
							queryResult.done = reader.ReadElementContentAsBoolean();
							continue;
						case "size":
							queryResult.size = reader.ReadElementContentAsInt();
							continue;
						case "queryLocator":
							queryLocator = reader.ReadElementContentAsString();
							queryResult.queryLocator = queryLocator;
							continue;
						// Disposing the subtree leaves the reader on the records end tag, and
						// break lets the trailing Read step past it.
						case "records":
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	record = ParseRecord(_reader);
                                // Example: records with Ids A, A and an empty Id with size 3 in
                                // the XML give one entry for A (the first one), while
                                // queryResult.size still reads 3.
                                if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							break;
					}
				}
				reader.Read();
			}
			// records is assigned only when at least one record was kept; otherwise it is left as
			// the new QueryResult set it.
			if (ret.Count > 0)
			{
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}

		/// <summary>
		/// Builds one SalesforceRecord from a subtree: type and Id go to fixed members, every other
		/// child becomes a fieldDictionary entry holding a string, a nested SalesforceRecord, or
		/// the records array of a nested query, with repeated names collected into an object array.
		/// </summary>
		static			SalesforceRecord	ParseRecord(XmlReader reader, string endElementName = "records")
		{
			// The first Read lands on the wrapper element the subtree was opened on, the second on
			// its first child, so the wrapper's own name never goes through the switch.
			reader.Read();
			reader.Read();
			var 			record = new SalesforceRecord();
			record.fieldDictionary = new Dictionary<String, Object>();
            // The loop ends only on an end tag whose local name is endElementName, so callers pass
            // the local name of the element the subtree was opened on ("records" by default).
            while (!(reader.LocalName == endElementName && reader.NodeType == XmlNodeType.EndElement))
			{
				// if the last field is empty, reader doesn't end where end element lies
				if (reader.NodeType == XmlNodeType.EndElement) reader.Read();
				// IsStartElement is also true for empty elements such as <Phone/>, which then read
				// as an empty string.
				if (reader.IsStartElement())
				{
					String		localName = reader.LocalName;
					switch (localName)
					{
						// The record's type child sets objectAPIName and is not stored as a field.
						case "type":
							record.objectAPIName = reader.ReadElementContentAsString();
							continue;
						// Id and id both set SFDC_ID; if both appear, the later one wins, and an
						// empty element gives an empty string.
						case "Id":
							record.SFDC_ID = reader.ReadElementContentAsString();
							continue;
						case "id":
							record.SFDC_ID = reader.ReadElementContentAsString();
							continue;
						default:
							var 			hasSubResult = false;
							var 			hasSubResults = false;
							var 			hasNoRecord = false;
							string 		type = null;
							// Attributes decide how the field is read; the scan stops at the first
							// xsi:type or xsi:nil it meets.
							if (reader.HasAttributes)
							{
								while (reader.MoveToNextAttribute())
								{
									// MoveToElement puts the reader back on the element so that
									// LocalName and ReadSubtree below refer to the field, not the
									// attribute.
									if (reader.Name == "xsi:type")
									{
										type = reader.Value;
										hasSubResult = true;
										reader.MoveToElement();
										break;
									}
									if (reader.Name == "xsi:nil")
									{
										// Only the exact text "true" marks the field as empty.
										hasNoRecord = (reader.Value == "true");
										break;
									}
								}
							}
							else
							{
								// Only attribute-free elements are checked, and the test is a
								// substring match, so any local name containing "__r", such as
								// Cylinders__r, is read as a nested query.
								if (reader.LocalName.Contains("__r"))
								{
									// this is a nested query result
									hasSubResults = true;
								}
							}
                            var 			fieldName = reader.LocalName;
							object		fieldValue = null;
							if (hasSubResult)
							{
								// Parse the subresult
								using (var _reader = reader.ReadSubtree())
								{
									// Recurses with the field's local name as end name; disposing
									// the subtree leaves the reader on the field's end tag, which
									// the end-tag check at the top of the loop steps past.
									var 	_record = ParseRecord(_reader, reader.LocalName);
									// The xsi:type value is compared as raw text including any
									// prefix; only when it is exactly "sObject" does the nested
									// record keep the type read from its own type child.
									if (!String.IsNullOrEmpty(type) && type != "sObject")
									{
										_record.objectAPIName = type;
									}
									fieldValue = _record;
								}
							}
							else if (!hasNoRecord)
							{
								if (hasSubResults)
								{
									using (var _reader = reader.ReadSubtree())
									{
										// Only the records array of the nested query is kept; its
										// done, size and queryLocator are discarded.
										fieldValue = ParseNestedQuery(_reader, reader.LocalName).records;
									}
								}
								else fieldValue = reader.ReadElementContentAsString();
							}
							else
							{
								// do not add records with a nil record element
								reader.Read();
								// Skipping the storing step means a nil field has no key at all in
								// fieldDictionary rather than a null value.
								continue;
							}
							// Repeated element names are collected. Example: three Email elements
							// "a", "b", "c" give "a", then {"a","b"}, then {"a","b","c"}.
							if (record.fieldDictionary.ContainsKey(fieldName))
							{
								// Check if it as been set as an array already
								if (!record.fieldDictionary[fieldName].GetType().IsArray)
								{
									// The second occurrence turns the stored scalar into a
									// two-element array.
									object		tmp = record.fieldDictionary[fieldName];
                                    object[] 	tmpArray = { tmp, fieldValue };
									record.fieldDictionary[fieldName] = tmpArray;
								}
								else
								{
									// Third and later occurrences copy into an array one longer. A
									// first value that was already an array, such as nested query
									// records, also takes this path and gets the new value
									// appended to its elements.
									object[]		tmpArray = record.fieldDictionary[fieldName] as object[];
									var 			newArray = new Object[tmpArray.Length + 1];
									var 			i = 0;
									for (i = 0; i < tmpArray.Length; i++)
									{
										newArray[i] = tmpArray[i];
									}
									newArray[i] = fieldValue;
									record.fieldDictionary[fieldName] = newArray;
								}
							}
							else
							{
								// A first occurrence is stored as it is.
								record.fieldDictionary[fieldName] = fieldValue;
							}
							// break, not continue: the reader is either on the field's end tag or
							// already past it, and the checks at the top of the loop handle both.
							break;
					}
				}
			}
			return record;
		}

		/// <summary>
		/// Collects every result element below the response element as a record, taking the
		/// xsi:type attribute of each result as the record's object name, and returns a
		/// ScanBarcodeResponse.
		/// </summary>
		static			Object		ParseScanBarcodeResponse(XmlReader reader)
		{
			reader.Read();
			var 			queryResult = new ScanBarcodeResponse();
			var 			ret = new Dictionary<string, SalesforceRecord>();
            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							string type = null;
							if (reader.HasAttributes)
							{
								while (reader.MoveToNextAttribute())
								{
									// The type is read on the outer reader before the subtree is
									// opened, because ParseRecord skips the wrapper element and
									// never sees its attributes.
									if (reader.Name == "xsi:type")
									{
										type = reader.Value;
										reader.MoveToElement();
										break;
									}
								}
							}
							using (var _reader = reader.ReadSubtree())
							{
								// The wrapper is named "result", so ParseRecord must stop at the
								// closing "result" tag.
								SalesforceRecord	record = ParseRecord(_reader, "result");
								// Any non-empty type, including "sObject", overrides the object
								// name here.
								if (!String.IsNullOrEmpty(type))
								{
									record.objectAPIName = type;
								}
								if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							// No Read follows: disposal left the reader on the result end tag, so
							// the next pass finds no start element and the else branch steps past
							// it.
							break;
						default:
							// Other elements are entered one node at a time, so result elements
							// inside wrappers are still found.
							reader.Read();
							break;
					}
				}
				else
				{
					reader.Read();
				}
			}
            // size is always the number of kept records, 0 when none.
            queryResult.size = ret.Count;
			if (ret.Count > 0)
			{
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}

		/// <summary>
		/// Reads the content of a "__r" element for ParseRecord: done, size and queryLocator from
		/// the XML, and each records element as a record with its xsi:type.
		/// </summary>
		static			QueryResult	ParseNestedQuery(XmlReader reader, string endElementName)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			// The two Reads pass the wrapper element and land on its first child, as in
			// ParseRecord.
			reader.Read();
			reader.Read();
            while (!(reader.LocalName == endElementName && reader.NodeType == XmlNodeType.EndElement))
			{
				// if the last field is empty, reader doesn't end where end element lies
				if (reader.NodeType == XmlNodeType.EndElement) reader.Read();
				if (reader.IsStartElement())
				{
					String		queryLocator = null;
					String		localName = reader.Name;
					switch (localName)
					{
						// break rather than continue, with no Read afterward: ReadElementContent
						// already moved past the end tag, so the loop re-examines the next node
						// without skipping it.
						case "done":
							queryResult.done = reader.ReadElementContentAsBoolean();
							break;
						case "size":
							queryResult.size = reader.ReadElementContentAsInt();
							break;
						case "queryLocator":
							queryLocator = reader.ReadElementContentAsString();
							queryResult.queryLocator = queryLocator;
							break;
						case "records":
							string type = null;
							// The xsi:type is read before opening the subtree, since ParseRecord
							// skips the wrapper's attributes.
							if (reader.HasAttributes)
							{
								while (reader.MoveToNextAttribute())
								{
									if (reader.Name == "xsi:type")
									{
										type = reader.Value;
										reader.MoveToElement();
										break;
									}
								}
							}
							using (var _reader = reader.ReadSubtree())
							{
								// Each nested record is wrapped in a "records" element, which is
								// ParseRecord's default end name.
								SalesforceRecord	record = ParseRecord(_reader);
								// Any non-empty type, including "sObject", overrides the object
								// name.
								if (!String.IsNullOrEmpty(type))
								{
									record.objectAPIName = type;
								}
								if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							break;
					}
				}
			}
			// records stays as the new QueryResult set it when no record with an Id was found.
			if (ret.Count > 0)
			{
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}

		/// <summary>
		/// Collects each result element below the response element into a QueryResult. Every result
		/// is parsed by ParseRecord and kept once per non-empty Id. size and done are filled in
		/// only when at least one record survived.
		/// </summary>
		static			Object		ParseRetrieveNotifiesResponse(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();

            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{

					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							// The whole result is consumed, so result elements nested inside it
							// are not collected separately; after disposal the trailing Read steps
							// past its end tag.
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	record = ParseRecord(_reader, "result");
								if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							break;
                        // Other start elements are simply entered by the trailing Read, so results
                        // inside wrappers are still reached.
                        default:
                            break;
					}
				}
				reader.Read();
			}
			// Example: results with Ids X, Y and X give size 2, done true and two records; with no
			// kept record, size, done and records are left untouched.
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}

		/// <summary>
		/// Same result-collecting pattern as ParseRetrieveNotifiesResponse; used for order history
		/// and available orders.
		/// </summary>
		static			Object		ParseRetrieveOrderHistoryResponse(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();

            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{

					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	record = ParseRecord(_reader, "result");
								if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							break;
                        default:
                            break;
					}
				}
				reader.Read();
			}
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}


		/// <summary>
		/// Same result-collecting pattern; used for department and item info responses.
		/// </summary>
		static			Object		ParseRetrieveDepartmentsResponse(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();
            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	record = ParseRecord(_reader, "result");
								if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							break;
                        default:
                            break;
					}
				}
				reader.Read();
			}
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}


		/// <summary>
		/// Same result-collecting pattern, but each result is read as an inventory site with nested
		/// department, item and barcode arrays.
		/// </summary>
		static			Object		ParseRetrieveInventoryResponse(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();
            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							using (var _reader = reader.ReadSubtree())
							{
								// The site parser gets "result" because the site record is wrapped
								// in a result element.
								SalesforceRecord	record = ParseInventorySite(_reader, "result");
								if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							break;
                        default:
                            break;
					}
				}
				reader.Read();
			}
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}

		/// <summary>
		/// Unlike ParseRecord, unknown child elements are skipped here, not stored.
		/// </summary>
		static			SalesforceRecord	ParseInventorySite(XmlReader reader, string endElementName = "records")
		{
			// Departments are keyed by Id so each appears once; they are stored as an array under
			// "Departments" after the loop, and only if there is at least one.
			var			dictDepartments = new Dictionary<string, SalesforceRecord>();
			// The first Read lands on the wrapper, the second on its first child.
			reader.Read();
			reader.Read();
			var 			record = new SalesforceRecord();
			record.fieldDictionary = new Dictionary<String, Object>();
            while (!(reader.LocalName == endElementName && reader.NodeType == XmlNodeType.EndElement))
			{
				// if the last field is empty, reader doesn't end where end element lies
				if (reader.NodeType == XmlNodeType.EndElement) reader.Read();
				if (reader.IsStartElement())
				{
					String		localName = reader.LocalName;
					switch (localName)
					{
						case "Id":
							record.SFDC_ID = reader.ReadElementContentAsString();
							continue;
						// Dictionary.Add, not the indexer, so a second Name element in the same
						// site throws ArgumentException.
						case "Name":
							record.fieldDictionary.Add("Name", reader.ReadElementContentAsString());
							continue;
						// Count is parsed as an integer outside any try, so non-numeric text ends
						// the whole Parse call.
						case "Count":
							record.fieldDictionary.Add("Count", reader.ReadElementContentAsInt());
							continue;
						case "FullCount":
							// A parse failure or a duplicate key is swallowed, and the key is then
							// absent from the dictionary.
							try{ record.fieldDictionary.Add("FullCount", reader.ReadElementContentAsInt()); } catch(Exception e){}
							continue;
						case "EmptyCount":
							try{ record.fieldDictionary.Add("EmptyCount", reader.ReadElementContentAsInt()); } catch(Exception e){}
							continue;
						// Each Departments element holds one department, not a list, and is read
						// with its own name as end tag.
						case "Departments":
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	recordDepartment = ParseInventoryDepartment(_reader, "Departments");
								if (!String.IsNullOrEmpty(recordDepartment.SFDC_ID) && !(dictDepartments.ContainsKey(recordDepartment.SFDC_ID)))
								{
									dictDepartments.Add(recordDepartment.SFDC_ID, recordDepartment);
								}
							}
							// continue leaves the reader on the Departments end tag, which the
							// end-tag check at the top of the loop steps past.
							continue;
                        default:
							SalesForceConnectUtilities.SFCDebug("[ParseInventorySite] Site ignoring default");
                            // The unknown start element is skipped with its content, so the loop
                            // moves on to the next node.
                            reader.Skip();
                            break;
					}
				}
			}
			if (dictDepartments.Count > 0)
			{
				record.fieldDictionary.Add("Departments", dictDepartments.Values.ToArray());
			}
			return record;
		}

		/// <summary>
		/// Same layout as ParseInventorySite one level down: department fields plus a deduplicated
		/// array of items stored under "Items".
		/// </summary>
		static			SalesforceRecord	ParseInventoryDepartment(XmlReader reader, string endElementName = "records")
		{
			var			dictItems = new Dictionary<string, SalesforceRecord>();
			reader.Read();
			reader.Read();
			var 			record = new SalesforceRecord();
			record.fieldDictionary = new Dictionary<String, Object>();
            while (!(reader.LocalName == endElementName && reader.NodeType == XmlNodeType.EndElement))
			{
				// if the last field is empty, reader doesn't end where end element lies
				if (reader.NodeType == XmlNodeType.EndElement) reader.Read();
				if (reader.IsStartElement())
				{
					String		localName = reader.LocalName;
					switch (localName)
					{
						case "Id":
							record.SFDC_ID = reader.ReadElementContentAsString();
							continue;
						case "Name":
							record.fieldDictionary.Add("Name", reader.ReadElementContentAsString());
							continue;
						case "Count":
							record.fieldDictionary.Add("Count", reader.ReadElementContentAsInt());
							continue;
						case "FullCount":
							try{ record.fieldDictionary.Add("FullCount", reader.ReadElementContentAsInt()); } catch(Exception e){}
							continue;
						case "EmptyCount":
							try{ record.fieldDictionary.Add("EmptyCount", reader.ReadElementContentAsInt()); } catch(Exception e){}
							continue;
						// Each Items element holds one item and is read with its own name as end
						// tag.
						case "Items":
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	recordDepartment = ParseInventoryItem(_reader, "Items");
								if (!String.IsNullOrEmpty(recordDepartment.SFDC_ID) && !(dictItems.ContainsKey(recordDepartment.SFDC_ID)))
								{
									dictItems.Add(recordDepartment.SFDC_ID, recordDepartment);
								}
							}
							continue;
                        default:
							// Unknown elements are logged with their local name and skipped with
							// their content.
							SalesForceConnectUtilities.SFCDebug("[ParseInventorySite] Department ignoring default = " + reader.LocalName);
							reader.Skip();
                            break;
					}
				}
			}
			if (dictItems.Count > 0)
			{
				record.fieldDictionary.Add("Items", dictItems.Values.ToArray());
			}
			return record;
		}

		/// <summary>
		/// Reads one inventory item: fixed fields by name, plus each Barcodes element as a generic
		/// record, kept once per Id and stored as an array under "Barcodes".
		/// </summary>
		static			SalesforceRecord	ParseInventoryItem(XmlReader reader, string endElementName = "records")
		{
			var			dictBarcodes = new Dictionary<string, SalesforceRecord>();
			reader.Read();
			reader.Read();
			var 			record = new SalesforceRecord();
			record.fieldDictionary = new Dictionary<String, Object>();
            while (!(reader.LocalName == endElementName && reader.NodeType == XmlNodeType.EndElement))
			{
				// if the last field is empty, reader doesn't end where end element lies
				if (reader.NodeType == XmlNodeType.EndElement) reader.Read();
				if (reader.IsStartElement())
				{
					String		localName = reader.LocalName;
					switch (localName)
					{
						case "Id":
							record.SFDC_ID = reader.ReadElementContentAsString();
							continue;
						case "Name":
							record.fieldDictionary.Add("Name", reader.ReadElementContentAsString());
							continue;
						case "Count":
							record.fieldDictionary.Add("Count", reader.ReadElementContentAsInt());
							continue;
						case "FullCount":
							try{ record.fieldDictionary.Add("FullCount", reader.ReadElementContentAsInt()); } catch(Exception e){}
							continue;
						case "EmptyCount":
							try{ record.fieldDictionary.Add("EmptyCount", reader.ReadElementContentAsInt()); } catch(Exception e){}
							continue;
						case "HItem":
							// These descriptive fields, EndBalance included, are stored as text
							// without conversion.
							record.fieldDictionary.Add("HItem", reader.ReadElementContentAsString());
							continue;
						case "ItemBoth":
							record.fieldDictionary.Add("ItemBoth", reader.ReadElementContentAsString());
							continue;
						case "CylinderPicture":
							record.fieldDictionary.Add("CylinderPicture", reader.ReadElementContentAsString());
							continue;
						case "CylinderColor":
							record.fieldDictionary.Add("CylinderColor", reader.ReadElementContentAsString());
							continue;
						case "ShortDescription":
							record.fieldDictionary.Add("ShortDescription", reader.ReadElementContentAsString());
							continue;
						case "Description":
							record.fieldDictionary.Add("Description", reader.ReadElementContentAsString());
							continue;
						case "DescriptionFR":
							record.fieldDictionary.Add("DescriptionFR", reader.ReadElementContentAsString());
							continue;
						case "EndBalance":
							record.fieldDictionary.Add("EndBalance", reader.ReadElementContentAsString());
							continue;
						// Barcodes go through the general ParseRecord, so their fields follow its
						// rules: repeats become arrays, nil fields are omitted and typed children
						// become sub-records.
						case "Barcodes":
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	recordBarcode = ParseRecord(_reader, "Barcodes");
								if (!String.IsNullOrEmpty(recordBarcode.SFDC_ID) && !(dictBarcodes.ContainsKey(recordBarcode.SFDC_ID)))
								{
									dictBarcodes.Add(recordBarcode.SFDC_ID, recordBarcode);
								}
							}
							continue;
                        default:
							SalesForceConnectUtilities.SFCDebug("[ParseInventorySite] Item ignoring default");
							reader.Skip();
                            break;
					}
				}
			}
			// No "Barcodes" key is added when no barcode with an Id was found.
			if (dictBarcodes.Count > 0)
			{
				record.fieldDictionary.Add("Barcodes", dictBarcodes.Values.ToArray());
			}
			return record;
		}



		/// <summary>
		/// Same result-collecting pattern as ParseRetrieveNotifiesResponse, for order detail data.
		/// </summary>
		static			Object		ParseRetrieveOrderDetailDataResponse (XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();
            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	record = ParseRecord(_reader, "result");
								if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							break;
                        default:
                            break;
					}
				}
				reader.Read();
			}
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}

		/// <summary>
		/// Same result-collecting pattern, for ALCCreateResponse.
		/// </summary>
		static			Object		ALCCreateResponse(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();
            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	record = ParseRecord(_reader, "result");
								if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							break;
                        default:
                            break;
					}
				}
				reader.Read();
			}
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}

		/// <summary>
		/// Same result-collecting pattern for update, create and upsert. A result whose id element
		/// is empty gets an empty SFDC_ID and is left out of records.
		/// </summary>
		static			Object		CreateResponse(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();
            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	record = ParseRecord(_reader, "result");
								if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							break;
                        default:
                            break;
					}
				}
				reader.Read();
			}
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}
		/// <summary>
		/// Same result-collecting pattern for delete results; results with an empty id are left out
		/// as well.
		/// </summary>
		static			Object		DeleteResponse(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();
            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	record = ParseRecord(_reader, "result");
								if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							break;
                        default:
                            break;
					}
				}
				reader.Read();
			}
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}


		/// <summary>
		/// Same result-collecting pattern, for PlaceOrderResponse.
		/// </summary>
		static			Object		ParsePlaceOrderResponse(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();
            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	record = ParseRecord(_reader, "result");
								if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							break;
                        default:
                            break;
					}
				}
				reader.Read();
			}
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}


		/// <summary>
		/// Does not parse any record structure: the text of the first result element is stored
		/// under "success" in a single record, whatever operation produced it.
		/// </summary>
		static			Object		ParseSendNotificationResponse(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();
            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							SalesforceRecord	record = new SalesforceRecord();
							// The fixed key means the dictionary below can hold at most one
							// record.
							record.SFDC_ID = "dummy";
							if (record.fieldDictionary == null) record.fieldDictionary = new Dictionary<string, Object>();
							if (!record.fieldDictionary.ContainsKey("success"))
							{
								// ReadElementContentAsString takes the text of the whole result
								// element, so result is expected to hold text only.
								record.fieldDictionary.Add("success", reader.ReadElementContentAsString());
							}
							// Later result elements find "dummy" already present and are dropped.
							if (!(ret.ContainsKey(record.SFDC_ID)))
							{
								ret.Add(record.SFDC_ID, record);
							}
							break;
                        default:
                            break;
					}
				}
				reader.Read();
			}
			// size is 1 when a result was found; otherwise size, done and records are left
			// untouched.
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}


		/// <summary>
		/// Same result-collecting pattern, for the favourite site list.
		/// </summary>
		static			Object		ParseRetrieveFavoritesSiteListResponse(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();
            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							using (var _reader = reader.ReadSubtree())
							{
								SalesforceRecord	record = ParseRecord(_reader, "result");
								if (!String.IsNullOrEmpty(record.SFDC_ID) && !(ret.ContainsKey(record.SFDC_ID)))
								{
									ret.Add(record.SFDC_ID, record);
								}
							}
							break;
                        default:
                            break;
					}
				}
				reader.Read();
			}
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}

		/// <summary>
		/// Collects every result element as a record without looking at Ids.
		/// </summary>
		static			Object		ParseQueryBarcodesFromServitraxResponse(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();
			// Running counter that supplies dictionary keys in the order results are met.
			var x = 0;
			while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					var 		elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							using (var _reader = reader.ReadSubtree())
							{

								SalesforceRecord	record = ParseRecord(_reader, "result");
								// Keys "0", "1", "2" never collide, so nothing is deduplicated.
								// Example: three results, one without an Id, give size 3.
								ret.Add(x.ToString(), record);
								x++;
							}
							break;
					}
				}
				reader.Read();
			}
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}


		/// <summary>
		/// Works like ParseSendNotificationResponse, but stores the text of the first result
		/// element under "status".
		/// </summary>
		static			Object		ParseRetrieveExistentContactResponse(XmlReader reader)
		{
			var 			queryResult = new QueryResult();
			var			ret = new Dictionary<string, SalesforceRecord>();
			reader.Read();
            while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					var 	elementName = reader.Name;
					switch (elementName)
					{
						case "result":
							SalesforceRecord	record = new SalesforceRecord();
							record.SFDC_ID = "dummy";
							if (record.fieldDictionary == null) record.fieldDictionary = new Dictionary<string, Object>();
							if (!record.fieldDictionary.ContainsKey("status"))
							{
								// result must hold only text for this read; the value is kept as a
								// raw string.
								record.fieldDictionary.Add("status", reader.ReadElementContentAsString());
							}
							if (!(ret.ContainsKey(record.SFDC_ID)))
							{
								ret.Add(record.SFDC_ID, record);
							}
							break;
                        default:
                            break;
					}
				}
				reader.Read();
			}
			if (ret.Count > 0)
			{
				queryResult.size = ret.Count;
				queryResult.done = true;
				// Holds one record with Id "dummy" when any result was found.
				queryResult.records = ret.Values.ToArray();
			}
			return queryResult;
		}
	}
}
