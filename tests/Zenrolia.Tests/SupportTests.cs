/*
 * Tests many small support helpers, each on its own with no shared setup. The areas covered are
 * catalogue translation, lifetime callbacks, angle conversion, target naming and persistence,
 * default ports, support information collectors, application-data paths, enumerable and XML path
 * helpers, a keyed observable collection, weak event forwarding, line reading, logging, view
 * location and the about text. Some tests work on process-wide state: the translation manager's
 * current language, the logger's static event and Splat's global locator. Only the logger test
 * undoes its change, by removing its handler in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Xml.Linq;
using ReactiveUI;
using Splat;
using Xunit;
using Zenrolia.Collections;
using Zenrolia.Logger;
using Zenrolia.Robotics;
using Zenrolia.Robotics.Diagnostics;
using Zenrolia.Robotics.Settings;

namespace Zenrolia.Tests
{
    /// <summary>Translation, lifetimes, angles, target names and the small helpers of 001.</summary>
    public partial class SupportTests
    {
        [Fact]
        public void TranslationManager_translates_from_a_catalogue_and_returns_unknown_keys()
        {
            // The catalogue ships beside the tests, in the Locale folder the manager reads by default.
            TranslationManager.Instance.CurrentLanguage = CultureInfo.GetCultureInfo("fr-FR");
            // "main" is put in place of {0} in the translated text. A key with no catalogue entry
            // comes back unchanged, as the next assertion shows.
            Assert.Equal("Programme main introuvable.", TranslationManager.Translate("Program {0} not found.", "main"));
            Assert.Equal("no such key", TranslationManager.Translate("no such key"));
            // Languages must list fr-FR, the culture whose catalogue was just used.
            Assert.Contains(TranslationManager.Languages, c => c.Name == "fr-FR");
        }

        [Fact]
        public void Lifetime_runs_callbacks_newest_first_and_ends_an_and_lifetime_with_the_last()
        {
            var calls = new List<string>();
            var a = Lifetime.Define("a", null);
            var b = Lifetime.Define("b", null);
            // The and-lifetime ends only when its last source ends: terminating a leaves it alive,
            // and terminating b as well ends it.
            var both = Lifetime.DefineAnd("both", a.Lifetime, b.Lifetime);
            // Leaving the using block disposes the scope and ends its lifetime. Its actions then
            // run in reverse order of adding, so "second" is recorded before "first".
            using (var scope = Lifetime.DefineScope("scope"))
            {
                scope.Lifetime.AddAction(() => calls.Add("first"));
                scope.Lifetime.AddAction(() => calls.Add("second"));
            }
            Assert.Equal(new[] { "second", "first" }, calls);
            a.Terminate();
            Assert.False(both.IsTerminated);
            b.Terminate();
            Assert.True(both.IsTerminated);
        }

        [Fact]
        public void AngleConverter_reads_degrees_from_text_and_numbers()
        {
            var converter = TypeDescriptor.GetConverter(typeof(Angle));
            // fr-FR makes the comma the decimal separator, so "90,5" is read as 90.5 degrees.
            var fromText = (Angle)converter.ConvertFrom(null, CultureInfo.GetCultureInfo("fr-FR"), "90,5");
            Assert.Equal(90.5, fromText.Value, 6);
            // A plain number is taken as degrees: 180 becomes an angle whose Rad() equals pi to
            // five decimals.
            var fromNumber = (Angle)converter.ConvertFrom(null, CultureInfo.InvariantCulture, 180);
            Assert.Equal(Math.PI, fromNumber.Rad(), 5);
            // With the invariant culture a whole number of degrees is written with no fractional
            // part, giving "180".
            Assert.Equal("180", AngleConverter.ToString(fromNumber, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void TargetNameHelper_numbers_further_targets_on_a_taken_host()
        {
            var names = new List<string> { "robot" };
            // The bare host name is taken, so the next target gets counter 1. Once that name is in
            // the list as well, the following one gets counter 2.
            var second = TargetNameHelper.GetTargetName(names, "robot");
            Assert.Equal("robot [DefaultCounter=1]", second);
            names.Add(second);
            Assert.Equal("robot [DefaultCounter=2]", TargetNameHelper.GetTargetName(names, "robot"));
        }

        [Fact]
        public void TargetsLoader_round_trips_names_users_and_encrypted_passwords()
        {
            var admin = new TargetUser(new NetworkCredential("admin", "secret"), true);
            // The context has a default user with an empty password and marks admin as last used.
            // The round trip must keep both the port and which user was last used.
            var context = new TargetContext(TargetContextType.RemoteConnection, 5653, new TargetUser(new NetworkCredential("default", "")), admin) { LastUsed = admin };
            // The second target has no context, so the round trip covers targets both with and
            // without one.
            var targets = new[] { new Target("cell robot", "cell-host", "line 1", context), new Target("spare", "spare-host", "") };
            var text = new StringWriter();
            new TargetsLoader().Save(text, targets, "cell robot", 5653);
            // The plain password must not appear in the saved text, yet Load restores it below.
            // The saved form must therefore be one that Load can turn back into the original.
            Assert.DoesNotContain("secret", text.ToString());

            var loaded = new TargetsLoader().Load(new StringReader(text.ToString())).ToList();

            // Targets come back in the order they were saved, and names containing spaces survive.
            Assert.Equal(new[] { "cell robot", "spare" }, loaded.Select(t => t.Name));
            // Indexing a target by context type returns its context of that type.
            var loadedContext = loaded[0][TargetContextType.RemoteConnection];
            Assert.Equal(5653, loadedContext.Port);
            Assert.Equal("admin", loadedContext.LastUsed.Credential.UserName);
            Assert.Equal("secret", loadedContext.LastUsed.Credential.Password);
        }

        [Fact]
        public void Target_default_ports_follow_the_context_type()
        {
            // Only the context type decides the default port. These are the values GetDefaultPort
            // must return for five of the types.
            Assert.Equal(800, Target.GetDefaultPort(TargetContextType.CommandGate));
            Assert.Equal(799, Target.GetDefaultPort(TargetContextType.Console));
            Assert.Equal(5653, Target.GetDefaultPort(TargetContextType.Ftp));
            Assert.Equal(5900, Target.GetDefaultPort(TargetContextType.VncRemoteMaintenance));
            Assert.Equal(80, Target.GetDefaultPort(TargetContextType.WebRemoteMaintenance));
        }

        [Fact]
        public void TargetProperties_gives_the_address_and_the_connection_text_of_a_context()
        {
            // Create with a port and a user gives the remote connection context used in the
            // ToString check below. A context created from just a type takes that type's default
            // port, so the VNC context ends up on 5900.
            var target = TargetProperties.Create("cell", "127.0.0.1", TargetProperties.Context.Create(5653, new TargetUser(new NetworkCredential("admin", "x"))),
                TargetProperties.Context.Create(TargetContextType.ClientRemoteAccess), TargetProperties.Context.Create(TargetContextType.WebRemoteMaintenance),
                TargetProperties.Context.Create(TargetContextType.VncRemoteMaintenance));
            Assert.Equal("127.0.0.1", target.IpAddress);
            // The connection text joins user name, address and port as user@address:port.
            Assert.Equal("admin@127.0.0.1:5653", target.ToString(TargetContextType.RemoteConnection));
            Assert.Equal(5900, target.VncRemoteMaintenance.Port);
        }

        [Fact]
        public void Support_information_collectors_describe_the_product_and_its_files()
        {
            var versions = new VersionsSupportInformationCollector().Informations.ToList();
            // The versions entry joins product name and version with '#'.
            Assert.Contains(versions, i => i.Name == "Versions" && i.Value == "Zenrolia#1.0");
            Assert.Contains(new LibrairiesSupportInformationCollector().Informations, i => i.Name == "Zenrolia" && i.Classification == Classification.Dll);
            Assert.Contains(new ExecutablesSupportInformationCollector().Informations, i => i.Name.EndsWith("controllerserver.exe"));
            // The registry part has nothing to read here and yields nothing.
            Assert.Empty(new FrameworkSupportInformationCollector().Informations);
        }

        [Fact]
        public void SrsStatics_places_application_data_under_the_product()
        {
            // With false as the last argument, the test checks only the tail of the path, not
            // whether a folder exists. Unlike the SrsCurrentUser path, this one has no version
            // folder between the product folder and "logs".
            var path = SrsStatics.GetPath(SrsAppDataPath.CmnCurrentUser, "logs", false);
            Assert.EndsWith(Path.Combine("Zenrolia", "logs"), path);
        }

        [Fact]
        public void Enumerable_helpers_pick_single_and_smallest_elements()
        {
            // WhereNotNull drops the null, and GetOneOrDefault with a predicate returns the single
            // match.
            Assert.Equal("b", new[] { "a", null, "b" }.WhereNotNull().GetOneOrDefault(x => x == "b"));
            // Two elements and no predicate give null rather than an exception, which sets it
            // apart from SingleOrDefault.
            Assert.Null(new List<string> { "a", "b" }.GetOneOrDefault());
            // MinBy returns the element, not its key. "ab" and "xy" both have length 2, and the
            // expected "ab" shows that a tie goes to the earlier element.
            Assert.Equal("ab", new[] { "abc", "ab", "xy" }.MinBy(x => x.Length));
        }

        class Item
        {
            public string Key;
        }

        /// <summary>
        /// Each item is keyed by its Key field, so the collection's indexer takes a string.
        /// </summary>
        class Items : ObservableKeyedCollection<string, Item>
        {
            protected override string GetKeyForItem(Item item) => item.Key;
        }

        [Fact]
        public void ObservableKeyedCollection_raises_item_change_on_replace()
        {
            var items = new Items { new Item { Key = "a" } };
            var properties = new List<string>();
            ((INotifyPropertyChanged)items).PropertyChanged += (s, e) => properties.Add(e.PropertyName);
            var replacement = new Item { Key = "a" };
            // Replacing an item under an existing key must raise exactly one PropertyChanged,
            // named "Item[]", which is the conventional name for indexer changes. The replacement
            // must also be the object stored under the key afterwards.
            items["a"] = replacement;
            Assert.Equal(new[] { "Item[]" }, properties);
            Assert.Same(replacement, items["a"]);
        }

        class Listener
        {
            /// <summary>
            /// Counts calls so the test can see that the weak wrapper reached the listener.
            /// </summary>
            public int Count;
            public void OnEvent(object sender, EventArgs e) => Count++;
        }

        [Fact]
        public void MakeWeak_forwards_while_the_target_lives()
        {
            var listener = new Listener();
            // The second argument to MakeWeak is an empty action here, because the test checks
            // only forwarding while the listener is still referenced.
            EventHandler weak = new EventHandler(listener.OnEvent).MakeWeak(h => { });
            weak(this, EventArgs.Empty);
            Assert.Equal(1, listener.Count);
        }

        [Fact]
        public void XmlPath_helpers_find_attributes_and_report_missing_paths()
        {
            var root = XElement.Parse("<root><node name='Disk' /></root>");
            // The XPath ends with an attribute step, so the result is cast to XAttribute.
            Assert.Equal("Disk", root.getXObject<XAttribute>("node/@name").Value);
            // tryGetXObject returns null when the path matches nothing; getXObject throws
            // XPathMissingException for the same path.
            Assert.Null(root.tryGetXObject<XAttribute>(null, "node/@path"));
            Assert.Throws<XPathMissingException>(() => root.getXObject<XAttribute>("node/@path"));
        }

        [Fact]
        public void ReadEachLineAsync_emits_every_line()
        {
            // ToList gathers the observable into one list, and Wait blocks until it completes. The
            // trailing newline must not produce an empty third line.
            var lines = new StringReader("one\ntwo\n").ReadEachLineAsync().ToList().Wait();
            Assert.Equal(new[] { "one", "two" }, lines);
        }

        [Fact]
        public void LoggerHelper_hands_messages_to_subscribers()
        {
            var received = new List<LogEventArgs>();
            EventHandler<LogEventArgs> handler = (s, e) => received.Add(e);
            // messageReceived is static, so the handler is removed in finally to stop later log
            // calls from adding to this list.
            LoggerHelper.messageReceived += handler;
            try
            {
                // A single log call must reach the subscriber exactly once.
                LoggerHelper.log(SeverityType.ERROR, "broken", "app.pgx", 3, 4);
            }
            finally
            {
                LoggerHelper.messageReceived -= handler;
            }
            Assert.Single(received);
        }

        public class ViewModel
        {
        }

        class View : IViewFor<ViewModel>
        {
            public ViewModel ViewModel { get; set; }
            /// <summary>
            /// The non-generic interface casts on set, so ReactiveUI can assign the view model
            /// without knowing its type.
            /// </summary>
            object IViewFor.ViewModel { get => ViewModel; set => ViewModel = (ViewModel)value; }
        }

        [Fact]
        public void SrsDefaultViewLocator_resolves_the_view_registered_for_a_view_model()
        {
            // The view is registered in Splat's global locator under IViewFor<ViewModel>. The
            // locator must find it from the view model's runtime type.
            Locator.CurrentMutable.Register(() => new View(), typeof(IViewFor<ViewModel>));
            Assert.IsType<View>(new SrsDefaultViewLocator().ResolveView(new ViewModel()));
        }

        [Fact]
        public void SrsStatics_builds_the_about_text_from_the_product()
        {
            // The about text read from the assembly must contain the product name and version.
            Assert.Contains("Zenrolia version 1.0", SrsStatics.GetAboutText(typeof(SrsStatics).Assembly));
        }
    }
}
