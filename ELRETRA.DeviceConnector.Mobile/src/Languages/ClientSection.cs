/*
 * Holds the client-side texts of the mobile translation as a table from text key to texts by
 * language, built once when the section is constructed. The app's pages read these texts through
 * members such as translation.Client.Online or translation.Client.ServerAddressIsNotValidFormat,
 * so each key here has to match the name a page asks for. The section keeps a reference to its
 * parent MobileTranslation, so a lookup can follow the parent's language rather than one fixed
 * when the section was built.
 */
using Solrilor.Languages.Core;

namespace ELRETRA.DeviceConnector.Mobile.Languages
{
    public partial class MobileTranslation : ITranslation
    {
        public partial class ClientSection : ISection
        {
            /// <summary>
            /// The client texts of the source translations are lost; only the keys that the app's screens read are
            /// filled, in English, the language the app sets. Any other key or language throws
            /// KeyNotFoundException.
            /// </summary>
            public ClientSection(MobileTranslation parent)
            {
                // The parent is stored rather than a language, so a lookup uses whatever language
                // the parent holds when a text is read.
                _parent = parent;
                // The outer key is the text key and the inner key is the language. Every entry has
                // only LanguagesStore.English, so a second language needs a text added to each
                // entry. Entries are written with indexers, so a repeated key replaces the earlier
                // text instead of throwing. For example, Home shows Online, Offline,
                // ConnectorIsOutdated, NotVerified and Connecting as the server status, and the
                // login and connection pages show ServerAddressIsNotValidFormat under an invalid
                // address.
                _entries = new()
                {
                    ["Address"] = new() { [LanguagesStore.English] = "Address" },
                    ["ProxyEnabled"] = new() { [LanguagesStore.English] = "Proxy enabled" },
                    ["ProxyAddress"] = new() { [LanguagesStore.English] = "Proxy address" },
                    ["ProxyUsername"] = new() { [LanguagesStore.English] = "Proxy username" },
                    ["ProxyPassword"] = new() { [LanguagesStore.English] = "Proxy password" },
                    ["Username"] = new() { [LanguagesStore.English] = "Username" },
                    ["Password"] = new() { [LanguagesStore.English] = "Password" },
                    ["ServerAddressIsNotValidFormat"] = new() { [LanguagesStore.English] = "Server address is not in a valid format" },
                    ["FieldRequired"] = new() { [LanguagesStore.English] = "This field is required" },
                    ["ServerNotResponding"] = new() { [LanguagesStore.English] = "Server not responding" },
                    ["LoginError"] = new() { [LanguagesStore.English] = "Wrong username or password" },
                    ["TooManyFailedLoginAttempts"] = new() { [LanguagesStore.English] = "Too many failed login attempts" },
                    ["OneLoginAttemptRemaining"] = new() { [LanguagesStore.English] = "One login attempt remaining" },
                    ["LogIn"] = new() { [LanguagesStore.English] = "Log In" },
                    ["Settings"] = new() { [LanguagesStore.English] = "Settings" },
                    ["Connection"] = new() { [LanguagesStore.English] = "Connection" },
                    ["AboutTELROZOLink"] = new() { [LanguagesStore.English] = "About TELROZO Link" },
                    ["Logout"] = new() { [LanguagesStore.English] = "Logout" },
                    ["Manufacturer"] = new() { [LanguagesStore.English] = "Manufacturer" },
                    ["TechnicalSupport"] = new() { [LanguagesStore.English] = "Technical support" },
                    ["Status"] = new() { [LanguagesStore.English] = "Status" },
                    ["Online"] = new() { [LanguagesStore.English] = "Online" },
                    ["Offline"] = new() { [LanguagesStore.English] = "Offline" },
                    ["Connecting"] = new() { [LanguagesStore.English] = "Connecting" },
                    ["ConnectorIsOutdated"] = new() { [LanguagesStore.English] = "The connector is outdated" },
                    ["NotVerified"] = new() { [LanguagesStore.English] = "Not verified" },
                    ["BluetoothDisabled"] = new() { [LanguagesStore.English] = "Bluetooth is disabled" },
                    ["Devices"] = new() { [LanguagesStore.English] = "Devices" },
                    ["Connected"] = new() { [LanguagesStore.English] = "Connected" },
                    ["NotConnected"] = new() { [LanguagesStore.English] = "Not connected" },
                    ["NoConnections"] = new() { [LanguagesStore.English] = "No connections" },
                    ["Save"] = new() { [LanguagesStore.English] = "Save" },
                };
            }
        }
    }
}
