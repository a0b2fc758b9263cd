/*
 * Holds 338 shared interface texts, named TXT0 to TXT337, and switches them between languages read
 * from a Translate.xml table stored beside the assembly. LoadLanguages reads the table's first row
 * into LanguageList and each later row into a property name with one text per language. It then
 * calls UpdateLanguage, which writes the chosen language's column into the properties of the same
 * names by reflection. Each text lives in a static field, so all instances share it. A setter then
 * either pushes the value into one control bound by CreateDataBinding, or sets it again on every
 * instance in TranslateList so that each one raises PropertyChanged. The default constructor has
 * to run before UpdateLanguage, because it is what creates TranslateList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.IO;

namespace WinRecorderStore.Multilanguage
{
    /// <summary>
    /// An instance works mostly as a handle, because all of its texts are static; instances differ
    /// only in their PropertyChanged subscribers and in whether the default constructor put them in
    /// TranslateList.
    /// </summary>
    public class TTranslate : INotifyPropertyChanged
    {
        /// <summary>
        /// One language column of the table, parsed from a header cell such as "B:Second" into Code
        /// "B" and Description "Second".
        /// </summary>
        public class TLanguage
        {
            /// <summary>
            /// Both fields start as empty strings so a language never holds null; LoadLanguages
            /// overwrites both before it adds the language to the list.
            /// </summary>
            public TLanguage()
            {
                Code = string.Empty;
                Description = string.Empty;
            }

            public string Code { get; set; }
            public string Description { get; set; }
            /// <summary>
            /// Joins the code and description with a colon and a tab, so Code "B" and Description
            /// "Second" give "B:\tSecond". This is not the header text, which has no tab.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0}:\t{1}", Code, Description);
            }
        }

        /// <summary>
        /// One text row: the property to set and its text for each language, indexed in the same
        /// order as LanguageList.
        /// </summary>
        internal class TPropertyValue
        {
            /// <summary>
            /// Fills one slot per language with the name itself, so a language whose cell is
            /// missing still shows the key. With LanguageCount 3 and Name "TXT7", Values starts as
            /// TXT7, TXT7, TXT7. The size comes from the static LanguageCount at construction time.
            /// </summary>
            public TPropertyValue(string Name)
            {
                PropertyName = Name;
                Values = new List<string>(LanguageCount);
                for (int i = 0; i < LanguageCount; i++)
                {
                    Values.Add(Name);
                }
            }
            public string PropertyName { get; set; }
            public List<string> Values { get; set; }
            
            /// <summary>
            /// Shared size for new rows. It starts at 1 and is replaced by the number of parsed
            /// languages, which can be 0 if no header cell splits into a code and a description.
            /// </summary>
            public static int LanguageCount = 1;
        }

        /// <summary>
        /// Registry of the instances that broadcast setters reach. The default constructor creates
        /// it on its first call and fills it, so it is null until then.
        /// </summary>
        public static List<TTranslate> TranslateList;

        /// <summary>
        /// Registers every instance built this way so it receives PropertyChanged for the broadcast
        /// texts. Nothing in this class removes a registered instance except the Clear at the end
        /// of UpdateLanguage.
        /// </summary>
        public TTranslate()
        {
            if (TranslateList == null)
            {
                TranslateList = new List<TTranslate>();
            }
            TranslateList.Add(this);
        }

        /// <summary>
        /// Builds an unregistered instance. Setting a broadcast text on it still reaches every
        /// registered host, but it hears only its own changes, not changes made through other
        /// instances.
        /// </summary>
        public TTranslate(bool NoList)
        {
            //Do nothing
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with this instance as sender and does nothing when there are no
        /// subscribers. Broadcast setters call it once for each host.
        /// </summary>
        public void NotifyPropertyChange(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Ties one control property to text slot TranslatePropertyIndex. Example: index 5, a label
        /// and "Text" make Control5 the label and Prop5 its Text property, and set label.Text to
        /// TXT5 at once; later writes to TXT5 then reach the label. Control&lt;n&gt; and
        /// Prop&lt;n&gt; are static, so each slot holds one control, and a new call with the same
        /// index replaces it.
        /// </summary>
        public void CreateDataBinding(Object Element, string PropertyName, int TranslatePropertyIndex)
        {
            // GetProperty with default flags finds these public static properties. Only
            // control-bound slots have a Control<n>; for a broadcast slot such as 1, info is null
            // and nothing is stored.
            PropertyInfo info = this.GetType().GetProperty("Control" + TranslatePropertyIndex.ToString());
            if (info != null)
            {
                info.SetValue(this, Element, null);
            }

            // The element's property is looked up by exact, case-sensitive name on its runtime
            // type, and Element is dereferenced here, so it must not be null.
            info = this.GetType().GetProperty("Prop" + TranslatePropertyIndex.ToString());
            PropertyInfo TargetProp = Element.GetType().GetProperty(PropertyName);
            // If the element has no property of that name, Prop<n> keeps the value it had before
            // this call and the element gets no text.
            if (TargetProp != null)
            {
                if (info != null)
                {
                    info.SetValue(this, TargetProp, null);
                }
                // The first text is read through property TXT<n>, which the index must name. For a
                // broadcast slot the element gets this copy once, and later changes do not reach
                // it here because that slot has no Prop<n>.
                TargetProp.SetValue(Element, this.GetType().GetProperty("TXT" + TranslatePropertyIndex.ToString()).GetValue(this, null), null);
            }
        }

        /// <summary>
        /// Languages in header order. A language's position in this list is the index used into
        /// every row's Values. It is null until LoadLanguages reads a header row.
        /// </summary>
        public static List<TLanguage> LanguageList { get; set; }

        /// <summary>
        /// Rows read by LoadLanguages, in file order. UpdateLanguage applies them in that order, so
        /// if two rows name the same property, the later row's text is the one left in place.
        /// </summary>
        private static List<TPropertyValue> PropertyValues;

        /// <summary>
        /// Rebuilds LanguageList and PropertyValues from Translate.xml and then applies the first
        /// language. A missing file leaves all state as it was. A file that is not valid XML throws
        /// from doc.Load, which is outside the try; any exception after that ends the method
        /// quietly and keeps whatever was built so far.
        /// </summary>
        public static void LoadLanguages()
        {
            // The folder comes from the path of the assembly's first module, not from the working
            // directory, so the file has to sit beside the binary.
            string AssemblyFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

            // The file name is joined with a backslash, so the path takes the Windows form.
            if (File.Exists(AssemblyFolder + @"\Translate.xml"))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(AssemblyFolder + @"\Translate.xml");

                XmlNode root = doc;
                try
                {
                    // The table is found by position: the document's last child, then that node's
                    // last child, then that node's first child, which must be named "Table". Any
                    // other layout skips parsing.
                    if (root.HasChildNodes && root.LastChild.HasChildNodes && root.LastChild.LastChild.HasChildNodes && root.LastChild.LastChild.FirstChild.Name == "Table")
                    {
                        XmlNode TableElement = root.LastChild.LastChild.FirstChild;
                        // The first Row is the header; every Row after it is a text row.
                        Boolean bIsFirstRow = true;

                        foreach (XmlNode node in TableElement.ChildNodes)
                        {
                            // Children of the table that are not named Row are ignored and do not
                            // count as the header.
                            if (node.Name == "Row")
                            {
                                if (bIsFirstRow)
                                {
                                    // A fresh list here drops languages from an earlier load, so
                                    // reloading does not append a second set.
                                    LanguageList = new List<TLanguage>();
                                    foreach (XmlNode node1 in node.ChildNodes)
                                    {
                                        // Only a cell whose first child's text splits into exactly
                                        // two parts at ':' becomes a language. "A:First" does; a
                                        // cell with no colon or with two colons, or an empty cell,
                                        // is passed over.
                                        if (!node1.HasChildNodes) continue;
                                        string[] LanguageElements = node1.FirstChild.InnerText.Split(new Char[] { ':' });
                                        if (LanguageElements.Length == 2)
                                        {
                                            TLanguage lg = new TLanguage();
                                            lg.Code = LanguageElements[0];
                                            lg.Description = LanguageElements[1];
                                            LanguageList.Add(lg);
                                        }
                                    }
                                    // This has to come before any row is built, because
                                    // TPropertyValue sizes Values from LanguageCount. A fresh
                                    // PropertyValues also drops rows from an earlier load.
                                    TPropertyValue.LanguageCount = LanguageList.Count;
                                    PropertyValues = new List<TPropertyValue>();
                                    bIsFirstRow = false;
                                }
                                else
                                {
                                    // Only rows whose first cell carries exactly one attribute and is
                                    // not empty are read as texts; all other rows are skipped.
                                    if (node.FirstChild.Attributes.Count == 1 && node.FirstChild.HasChildNodes)
                                    {
                                        // The text of the first cell's first child names the
                                        // property to set, for example "TXT12".
                                        TPropertyValue PropVal = new TPropertyValue(node.FirstChild.FirstChild.InnerText);
                                        // Cells 1 and 2 are never read, and cell i holds the text
                                        // for language i - 3. Example: cells TXT5, x, y, p, q with
                                        // two languages give Values p and q. A row may have fewer
                                        // cells than there are languages, or empty cells; those
                                        // languages keep the property name. Cells past the last
                                        // language are passed over. The row is added once, even
                                        // with no value cell.
                                        for (short i = 3; i < node.ChildNodes.Count && i - 3 < PropVal.Values.Count; i++)
                                        {
                                            if (node.ChildNodes[i].HasChildNodes) PropVal.Values[i - 3] = node.ChildNodes[i].FirstChild.InnerText;
                                        }
                                        PropertyValues.Add(PropVal);
                                    }
                                }
                            }
                        }
                    }

                    // After a load that found at least one language, the first header language
                    // becomes active. UpdateLanguage needs TranslateList to exist, so the default
                    // constructor must have run before this load for the texts to be applied.
                    if (LanguageList.Count >= 1)
                    {
                        UpdateLanguage(LanguageList[0].Code);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Applies the texts of the language whose Code equals the argument exactly, or of the
        /// first language when none matches. Each row's value is written by reflection to the
        /// same-named property on TranslateList[0]. Because the texts are static, that single write
        /// updates every instance, pushes into bound controls, and, for broadcast slots, notifies
        /// every registered host. LanguageList, PropertyValues and TranslateList must all be set.
        /// </summary>
        public static void UpdateLanguage(string Code)
        {
            TTranslate DummyHost = null;
            // The setters are instance members, so an instance is needed to call them on. When
            // none is registered, a temporary one is made here; its constructor already registers
            // it in TranslateList.
            if (TranslateList.Count == 0)
            {
                DummyHost = new TTranslate();
                TranslateList.Add(DummyHost);
            }

            bool CodeNotFound = true;
            int k = 0;
            // A case-sensitive linear search. If the header lists the same code twice, the first
            // one found is used.
            for (; k < LanguageList.Count; k++)
            {
                if (LanguageList[k].Code == Code)
                {
                    CodeNotFound = false;
                    break;
                }
            }

            // An unknown code falls back to the first language: Code "Z" with the list above gives
            // k = 0.
            if (CodeNotFound)
            {
                k = 0;
            }

            // Example: rows TXT5 with values x, y and TXT9 with values p, q, with k = 1, set TXT5
            // to y and TXT9 to q, in that order.
            foreach (TPropertyValue value in PropertyValues)
            {
                Type t = typeof(TTranslate);
                // Names are matched against public TTranslate properties; a row whose name matches
                // none is skipped without error.
                PropertyInfo TranslatedProp = t.GetProperty(value.PropertyName);
                if (TranslatedProp != null)
                {
                    // Values has LanguageCount entries, taken from the same header as
                    // LanguageList, so k is in range for rows of the current load.
                    TranslatedProp.SetValue(TranslateList[0], value.Values[k], null);
                }

            }

            // In this branch the list was empty before the temporary instance was made, so
            // clearing it restores that state.
            if (DummyHost != null)
            {
                TranslateList.Clear();
            }
            
            // These four tree texts are read from the static fields after the loop, so they show
            // the language just applied even though nothing binds them.
            TTreeViewItem.ApplicationNode.Text = _TXT251;
            TTreeViewItem.StandAloneNode.Text = _TXT252;
            TTreeViewItem.TruckNode.Text = _TXT253;
            TTreeViewItem.NetworkerNode.Text = _TXT254;
        }

        /// <summary>
        /// Element most recently bound to slot 0 by CreateDataBinding. It is typed object, so any
        /// control type fits.
        /// </summary>
        public static object Control0 { get; set; }
        /// <summary>
        /// The property of Control0 that receives TXT0. It stays null until a binding for index 0
        /// finds the named property on the element.
        /// </summary>
        public static PropertyInfo Prop0 { get; set; }

        /// <summary>
        /// Control-bound slot 0. The setter stores the shared text and, once Prop0 is set, writes
        /// it into Control0's property. It raises no PropertyChanged, so only that one control sees
        /// the change.
        /// </summary>
        public string TXT0
        {
            get
            {
                return _TXT0;
            }

            set
            {
                _TXT0 = value;
                if (Prop0 != null)
                {
                    Prop0.SetValue(Control0, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 1. The setter stores the shared text, then, under _Lock1, sets TXT1 on
        /// every registered host so each raises PropertyChanged("TXT1"), and finally notifies for
        /// this instance.
        /// </summary>
        public string TXT1
        {
            get
            {
                return _TXT1;
            }

            set
            {
                _TXT1 = value;
                if (!_Lock1)
                {
                    _Lock1 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT1 = value;
                    }
                    _Lock1 = false;
                }
                this.NotifyPropertyChange("TXT1");
            }
        }

        /// <summary>
        /// _Lock2 is raised before the loop so the nested sets skip it. Without it, each host's
        /// setter would loop over TranslateList again and recurse until the stack overflows.
        /// </summary>
        public string TXT2
        {
            get
            {
                return _TXT2;
            }

            set
            {
                _TXT2 = value;
                if (!_Lock2)
                {
                    _Lock2 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT2 = value;
                    }
                    _Lock2 = false;
                }
                this.NotifyPropertyChange("TXT2");
            }
        }

        /// <summary>
        /// Trace with hosts a and b, setting TXT3 through a: inside the loop a and b each notify
        /// once, then a notifies again, so a hears two events and b hears one.
        /// </summary>
        public string TXT3
        {
            get
            {
                return _TXT3;
            }

            set
            {
                _TXT3 = value;
                if (!_Lock3)
                {
                    _Lock3 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT3 = value;
                    }
                    _Lock3 = false;
                }
                this.NotifyPropertyChange("TXT3");
            }
        }

        /// <summary>
        /// Element most recently bound to slot 4. Control4 and Prop4 are static, so binding index 4
        /// again replaces both.
        /// </summary>
        public static object Control4 { get; set; }
        /// <summary>
        /// The property of Control4 that receives TXT4. It is looked up by name on the element's
        /// runtime type in CreateDataBinding.
        /// </summary>
        public static PropertyInfo Prop4 { get; set; }

        /// <summary>
        /// Writing TXT4 before any binding for index 4 only stores the text, because Prop4 is still
        /// null. The next binding then copies the stored text into the new control.
        /// </summary>
        public string TXT4
        {
            get
            {
                return _TXT4;
            }

            set
            {
                _TXT4 = value;
                if (Prop4 != null)
                {
                    Prop4.SetValue(Control4, value, null);
                }
            }
        }

        public static object Control5 { get; set; }
        public static PropertyInfo Prop5 { get; set; }

        /// <summary>
        /// Control5 and Prop5 are static, so slot 5 feeds one control at a time; binding index 5
        /// again points this setter at the newer control.
        /// </summary>
        public string TXT5
        {
            get
            {
                return _TXT5;
            }

            set
            {
                _TXT5 = value;
                if (Prop5 != null)
                {
                    Prop5.SetValue(Control5, value, null);
                }
            }
        }

        public static object Control6 { get; set; }
        public static PropertyInfo Prop6 { get; set; }

        /// <summary>
        /// The bound property gets a string through reflection, so it must accept one. A Control6
        /// property of another type makes SetValue throw.
        /// </summary>
        public string TXT6
        {
            get
            {
                return _TXT6;
            }

            set
            {
                _TXT6 = value;
                if (Prop6 != null)
                {
                    Prop6.SetValue(Control6, value, null);
                }
            }
        }

        public static object Control7 { get; set; }
        public static PropertyInfo Prop7 { get; set; }

        /// <summary>
        /// Example: after CreateDataBinding(box, "Text", 7), setting TXT7 to "Open" sets box.Text
        /// to "Open", and the shared field holds "Open" too.
        /// </summary>
        public string TXT7
        {
            get
            {
                return _TXT7;
            }

            set
            {
                _TXT7 = value;
                if (Prop7 != null)
                {
                    Prop7.SetValue(Control7, value, null);
                }
            }
        }

        public static object Control8 { get; set; }
        public static PropertyInfo Prop8 { get; set; }

        /// <summary>
        /// No PropertyChanged is raised here, so a data binding on TXT8 does not refresh; this text
        /// reaches the screen only through Control8.
        /// </summary>
        public string TXT8
        {
            get
            {
                return _TXT8;
            }

            set
            {
                _TXT8 = value;
                if (Prop8 != null)
                {
                    Prop8.SetValue(Control8, value, null);
                }
            }
        }

        public static object Control9 { get; set; }
        public static PropertyInfo Prop9 { get; set; }

        /// <summary>
        /// The getter returns the static field, which is the same for every instance. It reads
        /// "TXT9" until a loaded row named TXT9 supplies a text.
        /// </summary>
        public string TXT9
        {
            get
            {
                return _TXT9;
            }

            set
            {
                _TXT9 = value;
                if (Prop9 != null)
                {
                    Prop9.SetValue(Control9, value, null);
                }
            }
        }

        public static object Control10 { get; set; }
        public static PropertyInfo Prop10 { get; set; }

        /// <summary>
        /// UpdateLanguage sets TXT10 through TranslateList[0]. Because both the text and the
        /// Control10/Prop10 pair are static, it makes no difference which instance is used.
        /// </summary>
        public string TXT10
        {
            get
            {
                return _TXT10;
            }

            set
            {
                _TXT10 = value;
                if (Prop10 != null)
                {
                    Prop10.SetValue(Control10, value, null);
                }
            }
        }

        public static object Control11 { get; set; }
        public static PropertyInfo Prop11 { get; set; }

        /// <summary>
        /// The field is stored before the push, so code that reacts to the Control11 change and
        /// reads TXT11 back sees the new value.
        /// </summary>
        public string TXT11
        {
            get
            {
                return _TXT11;
            }

            set
            {
                _TXT11 = value;
                if (Prop11 != null)
                {
                    Prop11.SetValue(Control11, value, null);
                }
            }
        }

        public static object Control12 { get; set; }
        public static PropertyInfo Prop12 { get; set; }

        /// <summary>
        /// If the first CreateDataBinding for index 12 names a property the element lacks, Prop12
        /// stays null and this setter only stores.
        /// </summary>
        public string TXT12
        {
            get
            {
                return _TXT12;
            }

            set
            {
                _TXT12 = value;
                if (Prop12 != null)
                {
                    Prop12.SetValue(Control12, value, null);
                }
            }
        }

        public static object Control13 { get; set; }
        public static PropertyInfo Prop13 { get; set; }

        /// <summary>
        /// Control-bound slot 13. The text is stored, then pushed into Control13 through Prop13
        /// once a binding has set it. No PropertyChanged follows.
        /// </summary>
        public string TXT13
        {
            get
            {
                return _TXT13;
            }

            set
            {
                _TXT13 = value;
                if (Prop13 != null)
                {
                    Prop13.SetValue(Control13, value, null);
                }
            }
        }

        public static object Control14 { get; set; }
        public static PropertyInfo Prop14 { get; set; }

        /// <summary>
        /// Until CreateDataBinding(…, 14) finds a property, Prop14 is null and setting TXT14 just
        /// updates the shared field that the getter returns.
        /// </summary>
        public string TXT14
        {
            get
            {
                return _TXT14;
            }

            set
            {
                _TXT14 = value;
                if (Prop14 != null)
                {
                    Prop14.SetValue(Control14, value, null);
                }
            }
        }

        public static object Control15 { get; set; }
        public static PropertyInfo Prop15 { get; set; }

        /// <summary>
        /// Slot 15 serves one control at a time through the static Control15 and Prop15; a second
        /// binding with index 15 takes over the slot.
        /// </summary>
        public string TXT15
        {
            get
            {
                return _TXT15;
            }

            set
            {
                _TXT15 = value;
                if (Prop15 != null)
                {
                    Prop15.SetValue(Control15, value, null);
                }
            }
        }

        public static object Control16 { get; set; }
        public static PropertyInfo Prop16 { get; set; }

        /// <summary>
        /// Prop16.SetValue hands the string to Control16, so the bound property must be of a type
        /// that accepts a string.
        /// </summary>
        public string TXT16
        {
            get
            {
                return _TXT16;
            }

            set
            {
                _TXT16 = value;
                if (Prop16 != null)
                {
                    Prop16.SetValue(Control16, value, null);
                }
            }
        }

        public static object Control17 { get; set; }
        public static PropertyInfo Prop17 { get; set; }

        /// <summary>
        /// Example: with Control17 a label bound on "Text", setting TXT17 to "Save" makes the label
        /// read "Save".
        /// </summary>
        public string TXT17
        {
            get
            {
                return _TXT17;
            }

            set
            {
                _TXT17 = value;
                if (Prop17 != null)
                {
                    Prop17.SetValue(Control17, value, null);
                }
            }
        }

        public static object Control18 { get; set; }
        public static PropertyInfo Prop18 { get; set; }

        /// <summary>
        /// TXT18 raises no change event, so only the control stored in Control18 learns of a new
        /// text; data bindings on TXT18 keep the old value.
        /// </summary>
        public string TXT18
        {
            get
            {
                return _TXT18;
            }

            set
            {
                _TXT18 = value;
                if (Prop18 != null)
                {
                    Prop18.SetValue(Control18, value, null);
                }
            }
        }
    
        public static object Control19 { get; set; }
        public static PropertyInfo Prop19 { get; set; }

        /// <summary>
        /// Getter of slot 19 returns the static text; before any load, or when the table has no row
        /// named TXT19, that text is "TXT19".
        /// </summary>
        public string TXT19
        {
            get
            {
                return _TXT19;
            }

            set
            {
                _TXT19 = value;
                if (Prop19 != null)
                {
                    Prop19.SetValue(Control19, value, null);
                }
            }
        }

        public static object Control20 { get; set; }
        public static PropertyInfo Prop20 { get; set; }

        /// <summary>
        /// A row named TXT20 reaches this setter through UpdateLanguage, and the new text goes into
        /// Control20 if it is bound.
        /// </summary>
        public string TXT20
        {
            get
            {
                return _TXT20;
            }

            set
            {
                _TXT20 = value;
                if (Prop20 != null)
                {
                    Prop20.SetValue(Control20, value, null);
                }
            }
        }

        public static object Control21 { get; set; }
        public static PropertyInfo Prop21 { get; set; }

        /// <summary>
        /// The static field is written first, so reading TXT21 from inside a handler that
        /// Control21's property change triggers returns the new text.
        /// </summary>
        public string TXT21
        {
            get
            {
                return _TXT21;
            }

            set
            {
                _TXT21 = value;
                if (Prop21 != null)
                {
                    Prop21.SetValue(Control21, value, null);
                }
            }
        }

        public static object Control22 { get; set; }
        public static PropertyInfo Prop22 { get; set; }

        /// <summary>
        /// If the element passed with index 22 lacks the named property on the first binding,
        /// Prop22 stays null and TXT22 changes go nowhere but the field.
        /// </summary>
        public string TXT22
        {
            get
            {
                return _TXT22;
            }

            set
            {
                _TXT22 = value;
                if (Prop22 != null)
                {
                    Prop22.SetValue(Control22, value, null);
                }
            }
        }

        public static object Control23 { get; set; }
        public static PropertyInfo Prop23 { get; set; }

        /// <summary>
        /// Control-bound slot 23. Store, then push into Control23's property when Prop23 is set;
        /// nothing is broadcast to the hosts in TranslateList.
        /// </summary>
        public string TXT23
        {
            get
            {
                return _TXT23;
            }

            set
            {
                _TXT23 = value;
                if (Prop23 != null)
                {
                    Prop23.SetValue(Control23, value, null);
                }
            }
        }

        public static object Control24 { get; set; }
        public static PropertyInfo Prop24 { get; set; }

        /// <summary>
        /// A write to TXT24 before index 24 is bound is kept in the field and copied into the
        /// control by the later CreateDataBinding call.
        /// </summary>
        public string TXT24
        {
            get
            {
                return _TXT24;
            }

            set
            {
                _TXT24 = value;
                if (Prop24 != null)
                {
                    Prop24.SetValue(Control24, value, null);
                }
            }
        }

        public static object Control25 { get; set; }
        public static PropertyInfo Prop25 { get; set; }

        /// <summary>
        /// Only the latest element bound with index 25 receives TXT25, because Control25 and Prop25
        /// hold one value each for all instances.
        /// </summary>
        public string TXT25
        {
            get
            {
                return _TXT25;
            }

            set
            {
                _TXT25 = value;
                if (Prop25 != null)
                {
                    Prop25.SetValue(Control25, value, null);
                }
            }
        }

        public static object Control26 { get; set; }
        public static PropertyInfo Prop26 { get; set; }

        /// <summary>
        /// The value reaches Control26 through reflection as a string; a bound property of another
        /// type makes SetValue throw.
        /// </summary>
        public string TXT26
        {
            get
            {
                return _TXT26;
            }

            set
            {
                _TXT26 = value;
                if (Prop26 != null)
                {
                    Prop26.SetValue(Control26, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 27, guarded by _Lock27. Every registered host stores the text again and
        /// raises PropertyChanged("TXT27"), and this instance notifies last.
        /// </summary>
        public string TXT27
        {
            get
            {
                return _TXT27;
            }

            set
            {
                _TXT27 = value;
                if (!_Lock27)
                {
                    _Lock27 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT27 = value;
                    }
                    _Lock27 = false;
                }
                this.NotifyPropertyChange("TXT27");
            }
        }

        public static object Control28 { get; set; }
        public static PropertyInfo Prop28 { get; set; }

        /// <summary>
        /// Example: CreateDataBinding(item, "Header", 28) sets item.Header to TXT28 and later
        /// writes to TXT28 go to item.Header; no PropertyChanged is raised.
        /// </summary>
        public string TXT28
        {
            get
            {
                return _TXT28;
            }

            set
            {
                _TXT28 = value;
                if (Prop28 != null)
                {
                    Prop28.SetValue(Control28, value, null);
                }
            }
        }

        /// <summary>
        /// Setting TXT29 through an instance built with the NoList constructor: each registered
        /// host notifies once inside the loop, and this instance notifies once after it.
        /// </summary>
        public string TXT29
        {
            get
            {
                return _TXT29;
            }

            set
            {
                _TXT29 = value;
                if (!_Lock29)
                {
                    _Lock29 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT29 = value;
                    }
                    _Lock29 = false;
                }
                this.NotifyPropertyChange("TXT29");
            }
        }

        /// <summary>
        /// The loop runs over TranslateList, which the default constructor creates; with an empty
        /// list only this instance raises PropertyChanged("TXT30").
        /// </summary>
        public string TXT30
        {
            get
            {
                return _TXT30;
            }

            set
            {
                _TXT30 = value;
                if (!_Lock30)
                {
                    _Lock30 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT30 = value;
                    }
                    _Lock30 = false;
                }
                this.NotifyPropertyChange("TXT30");
            }
        }

        /// <summary>
        /// A PropertyChanged handler that reads TXT31 gets the new value, because the static field
        /// is written before any host is notified.
        /// </summary>
        public string TXT31
        {
            get
            {
                return _TXT31;
            }

            set
            {
                _TXT31 = value;
                if (!_Lock31)
                {
                    _Lock31 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT31 = value;
                    }
                    _Lock31 = false;
                }
                this.NotifyPropertyChange("TXT31");
            }
        }

        /// <summary>
        /// A row named TXT32 in Translate.xml feeds this setter through UpdateLanguage, which calls
        /// it on TranslateList[0] and so reaches every host in one call.
        /// </summary>
        public string TXT32
        {
            get
            {
                return _TXT32;
            }

            set
            {
                _TXT32 = value;
                if (!_Lock32)
                {
                    _Lock32 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT32 = value;
                    }
                    _Lock32 = false;
                }
                this.NotifyPropertyChange("TXT32");
            }
        }

        /// <summary>
        /// Slot 33 has no Control33 or Prop33, so CreateDataBinding with index 33 copies this text
        /// into the element once; later changes arrive only through PropertyChanged.
        /// </summary>
        public string TXT33
        {
            get
            {
                return _TXT33;
            }

            set
            {
                _TXT33 = value;
                if (!_Lock33)
                {
                    _Lock33 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT33 = value;
                    }
                    _Lock33 = false;
                }
                this.NotifyPropertyChange("TXT33");
            }
        }

        /// <summary>
        /// The getter returns the static field shared by every instance. Before a load it is
        /// "TXT34", which is also the default a row gets for a missing language cell.
        /// </summary>
        public string TXT34
        {
            get
            {
                return _TXT34;
            }

            set
            {
                _TXT34 = value;
                if (!_Lock34)
                {
                    _Lock34 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT34 = value;
                    }
                    _Lock34 = false;
                }
                this.NotifyPropertyChange("TXT34");
            }
        }

        /// <summary>
        /// The event name equals the property name, so a data binding on TXT35 with any registered
        /// instance as its source picks up the change.
        /// </summary>
        public string TXT35
        {
            get
            {
                return _TXT35;
            }

            set
            {
                _TXT35 = value;
                if (!_Lock35)
                {
                    _Lock35 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT35 = value;
                    }
                    _Lock35 = false;
                }
                this.NotifyPropertyChange("TXT35");
            }
        }

        /// <summary>
        /// Each nested set stores the same value again, so after the loop the shared field still
        /// holds the text passed to this setter.
        /// </summary>
        public string TXT36
        {
            get
            {
                return _TXT36;
            }

            set
            {
                _TXT36 = value;
                if (!_Lock36)
                {
                    _Lock36 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT36 = value;
                    }
                    _Lock36 = false;
                }
                this.NotifyPropertyChange("TXT36");
            }
        }

        /// <summary>
        /// _Lock37 is one static flag for all instances, not one per instance. It is cleared right
        /// after the loop so the next set broadcasts again.
        /// </summary>
        public string TXT37
        {
            get
            {
                return _TXT37;
            }

            set
            {
                _TXT37 = value;
                if (!_Lock37)
                {
                    _Lock37 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT37 = value;
                    }
                    _Lock37 = false;
                }
                this.NotifyPropertyChange("TXT37");
            }
        }

        /// <summary>
        /// Broadcast slot 38. Store, then under _Lock38 set TXT38 on each host in TranslateList,
        /// each of which notifies; then this instance notifies.
        /// </summary>
        public string TXT38
        {
            get
            {
                return _TXT38;
            }

            set
            {
                _TXT38 = value;
                if (!_Lock38)
                {
                    _Lock38 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT38 = value;
                    }
                    _Lock38 = false;
                }
                this.NotifyPropertyChange("TXT38");
            }
        }

        /// <summary>
        /// Without _Lock39, the nested host.TXT39 sets would each start the loop again and never
        /// return; with it, they only store and notify.
        /// </summary>
        public string TXT39
        {
            get
            {
                return _TXT39;
            }

            set
            {
                _TXT39 = value;
                if (!_Lock39)
                {
                    _Lock39 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT39 = value;
                    }
                    _Lock39 = false;
                }
                this.NotifyPropertyChange("TXT39");
            }
        }

        /// <summary>
        /// Trace with hosts a, b and c, setting TXT40 through b: a, b and c each notify inside the
        /// loop, then b notifies once more.
        /// </summary>
        public string TXT40
        {
            get
            {
                return _TXT40;
            }

            set
            {
                _TXT40 = value;
                if (!_Lock40)
                {
                    _Lock40 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT40 = value;
                    }
                    _Lock40 = false;
                }
                this.NotifyPropertyChange("TXT40");
            }
        }

        /// <summary>
        /// An unregistered instance that sets TXT41 still updates every host; it hears its own
        /// event but none of the events raised by the hosts.
        /// </summary>
        public string TXT41
        {
            get
            {
                return _TXT41;
            }

            set
            {
                _TXT41 = value;
                if (!_Lock41)
                {
                    _Lock41 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT41 = value;
                    }
                    _Lock41 = false;
                }
                this.NotifyPropertyChange("TXT41");
            }
        }

        /// <summary>
        /// With no instance registered yet, setting TXT42 loops over nothing and notifies only this
        /// instance's subscribers.
        /// </summary>
        public string TXT42
        {
            get
            {
                return _TXT42;
            }

            set
            {
                _TXT42 = value;
                if (!_Lock42)
                {
                    _Lock42 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT42 = value;
                    }
                    _Lock42 = false;
                }
                this.NotifyPropertyChange("TXT42");
            }
        }

        /// <summary>
        /// Handlers run after the field update, so any of them can read TXT43 from any instance and
        /// get the new text.
        /// </summary>
        public string TXT43
        {
            get
            {
                return _TXT43;
            }

            set
            {
                _TXT43 = value;
                if (!_Lock43)
                {
                    _Lock43 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT43 = value;
                    }
                    _Lock43 = false;
                }
                this.NotifyPropertyChange("TXT43");
            }
        }

        /// <summary>
        /// UpdateLanguage writes TXT44 once, on TranslateList[0], and the loop here carries that
        /// one write to every registered host.
        /// </summary>
        public string TXT44
        {
            get
            {
                return _TXT44;
            }

            set
            {
                _TXT44 = value;
                if (!_Lock44)
                {
                    _Lock44 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT44 = value;
                    }
                    _Lock44 = false;
                }
                this.NotifyPropertyChange("TXT44");
            }
        }

        /// <summary>
        /// CreateDataBinding with index 45 finds no Control45 or Prop45, so it only copies the
        /// current text into the element; a live update needs a binding on PropertyChanged.
        /// </summary>
        public string TXT45
        {
            get
            {
                return _TXT45;
            }

            set
            {
                _TXT45 = value;
                if (!_Lock45)
                {
                    _Lock45 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT45 = value;
                    }
                    _Lock45 = false;
                }
                this.NotifyPropertyChange("TXT45");
            }
        }

        /// <summary>
        /// Shared across all instances. Reading TXT46 gives "TXT46" until a language is applied
        /// whose table has a row with that name.
        /// </summary>
        public string TXT46
        {
            get
            {
                return _TXT46;
            }

            set
            {
                _TXT46 = value;
                if (!_Lock46)
                {
                    _Lock46 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT46 = value;
                    }
                    _Lock46 = false;
                }
                this.NotifyPropertyChange("TXT46");
            }
        }

        /// <summary>
        /// The notification carries the name "TXT47", the same name UpdateLanguage uses to find
        /// this property by reflection.
        /// </summary>
        public string TXT47
        {
            get
            {
                return _TXT47;
            }

            set
            {
                _TXT47 = value;
                if (!_Lock47)
                {
                    _Lock47 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT47 = value;
                    }
                    _Lock47 = false;
                }
                this.NotifyPropertyChange("TXT47");
            }
        }

        /// <summary>
        /// The nested sets write _TXT48 again with the same value, so the loop cannot change the
        /// stored text.
        /// </summary>
        public string TXT48
        {
            get
            {
                return _TXT48;
            }

            set
            {
                _TXT48 = value;
                if (!_Lock48)
                {
                    _Lock48 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT48 = value;
                    }
                    _Lock48 = false;
                }
                this.NotifyPropertyChange("TXT48");
            }
        }

        /// <summary>
        /// _Lock49 is static, so it also blocks a set of TXT49 from another instance while the loop
        /// runs. It is lowered again right after the loop.
        /// </summary>
        public string TXT49
        {
            get
            {
                return _TXT49;
            }

            set
            {
                _TXT49 = value;
                if (!_Lock49)
                {
                    _Lock49 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT49 = value;
                    }
                    _Lock49 = false;
                }
                this.NotifyPropertyChange("TXT49");
            }
        }

        /// <summary>
        /// Broadcast slot 50. The text is stored once and again per host, every registered host
        /// raises PropertyChanged("TXT50"), and this instance raises it last.
        /// </summary>
        public string TXT50
        {
            get
            {
                return _TXT50;
            }

            set
            {
                _TXT50 = value;
                if (!_Lock50)
                {
                    _Lock50 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT50 = value;
                    }
                    _Lock50 = false;
                }
                this.NotifyPropertyChange("TXT50");
            }
        }

        /// <summary>
        /// The lock is set before the first host is touched. That is what stops the recursive
        /// host.TXT51 calls from broadcasting a second time.
        /// </summary>
        public string TXT51
        {
            get
            {
                return _TXT51;
            }

            set
            {
                _TXT51 = value;
                if (!_Lock51)
                {
                    _Lock51 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT51 = value;
                    }
                    _Lock51 = false;
                }
                this.NotifyPropertyChange("TXT51");
            }
        }

        /// <summary>
        /// Trace with a single registered host h, setting TXT52 through h: h notifies inside the
        /// loop and once more after it, two events in all.
        /// </summary>
        public string TXT52
        {
            get
            {
                return _TXT52;
            }

            set
            {
                _TXT52 = value;
                if (!_Lock52)
                {
                    _Lock52 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT52 = value;
                    }
                    _Lock52 = false;
                }
                this.NotifyPropertyChange("TXT52");
            }
        }

        /// <summary>
        /// An instance made with the NoList constructor can still drive TXT53 for everyone, but
        /// handlers on it see only changes made through it.
        /// </summary>
        public string TXT53
        {
            get
            {
                return _TXT53;
            }

            set
            {
                _TXT53 = value;
                if (!_Lock53)
                {
                    _Lock53 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT53 = value;
                    }
                    _Lock53 = false;
                }
                this.NotifyPropertyChange("TXT53");
            }
        }

        /// <summary>
        /// With TranslateList empty, the loop does nothing and the new TXT54 text is announced by
        /// this instance alone.
        /// </summary>
        public string TXT54
        {
            get
            {
                return _TXT54;
            }

            set
            {
                _TXT54 = value;
                if (!_Lock54)
                {
                    _Lock54 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT54 = value;
                    }
                    _Lock54 = false;
                }
                this.NotifyPropertyChange("TXT54");
            }
        }

        /// <summary>
        /// Because _TXT55 is written before the loop, every host's handler sees the same final text
        /// when its event fires.
        /// </summary>
        public string TXT55
        {
            get
            {
                return _TXT55;
            }

            set
            {
                _TXT55 = value;
                if (!_Lock55)
                {
                    _Lock55 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT55 = value;
                    }
                    _Lock55 = false;
                }
                this.NotifyPropertyChange("TXT55");
            }
        }

        /// <summary>
        /// Applying a language sets TXT56 once through UpdateLanguage; the loop here spreads that
        /// write to every registered host.
        /// </summary>
        public string TXT56
        {
            get
            {
                return _TXT56;
            }

            set
            {
                _TXT56 = value;
                if (!_Lock56)
                {
                    _Lock56 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT56 = value;
                    }
                    _Lock56 = false;
                }
                this.NotifyPropertyChange("TXT56");
            }
        }

        /// <summary>
        /// Index 57 has no binding pair, so CreateDataBinding gives an element a one-time copy of
        /// TXT57; it is not kept current.
        /// </summary>
        public string TXT57
        {
            get
            {
                return _TXT57;
            }

            set
            {
                _TXT57 = value;
                if (!_Lock57)
                {
                    _Lock57 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT57 = value;
                    }
                    _Lock57 = false;
                }
                this.NotifyPropertyChange("TXT57");
            }
        }

        /// <summary>
        /// The getter returns the text shared by all instances; "TXT58" stands in until a loaded
        /// row named TXT58 replaces it.
        /// </summary>
        public string TXT58
        {
            get
            {
                return _TXT58;
            }

            set
            {
                _TXT58 = value;
                if (!_Lock58)
                {
                    _Lock58 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT58 = value;
                    }
                    _Lock58 = false;
                }
                this.NotifyPropertyChange("TXT58");
            }
        }

        /// <summary>
        /// PropertyChanged("TXT59") matches the property name, so a binding path of TXT59 on any
        /// registered instance refreshes.
        /// </summary>
        public string TXT59
        {
            get
            {
                return _TXT59;
            }

            set
            {
                _TXT59 = value;
                if (!_Lock59)
                {
                    _Lock59 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT59 = value;
                    }
                    _Lock59 = false;
                }
                this.NotifyPropertyChange("TXT59");
            }
        }

        /// <summary>
        /// Each host's nested set stores the same value into the one static field, leaving _TXT60
        /// unchanged by the loop.
        /// </summary>
        public string TXT60
        {
            get
            {
                return _TXT60;
            }

            set
            {
                _TXT60 = value;
                if (!_Lock60)
                {
                    _Lock60 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT60 = value;
                    }
                    _Lock60 = false;
                }
                this.NotifyPropertyChange("TXT60");
            }
        }

        /// <summary>
        /// _Lock61 is shared by every instance and is lowered right after the loop, so the next
        /// write to TXT61 broadcasts again.
        /// </summary>
        public string TXT61
        {
            get
            {
                return _TXT61;
            }

            set
            {
                _TXT61 = value;
                if (!_Lock61)
                {
                    _Lock61 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT61 = value;
                    }
                    _Lock61 = false;
                }
                this.NotifyPropertyChange("TXT61");
            }
        }

        /// <summary>
        /// Broadcast slot 62. The setter stores the text, sets it under _Lock62 on each registered
        /// host, and ends by notifying for itself.
        /// </summary>
        public string TXT62
        {
            get
            {
                return _TXT62;
            }

            set
            {
                _TXT62 = value;
                if (!_Lock62)
                {
                    _Lock62 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT62 = value;
                    }
                    _Lock62 = false;
                }
                this.NotifyPropertyChange("TXT62");
            }
        }

        /// <summary>
        /// The guard _Lock63 turns each nested set into store-and-notify; without it, each host
        /// would loop over TranslateList again, with no end.
        /// </summary>
        public string TXT63
        {
            get
            {
                return _TXT63;
            }

            set
            {
                _TXT63 = value;
                if (!_Lock63)
                {
                    _Lock63 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT63 = value;
                    }
                    _Lock63 = false;
                }
                this.NotifyPropertyChange("TXT63");
            }
        }

        /// <summary>
        /// Trace with two hosts, setting TXT64 through the first: each host fires once inside the
        /// loop and the first fires again, three events in all.
        /// </summary>
        public string TXT64
        {
            get
            {
                return _TXT64;
            }

            set
            {
                _TXT64 = value;
                if (!_Lock64)
                {
                    _Lock64 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT64 = value;
                    }
                    _Lock64 = false;
                }
                this.NotifyPropertyChange("TXT64");
            }
        }

        /// <summary>
        /// When TXT65 is set through an unregistered instance, every registered host and that
        /// instance each get one event.
        /// </summary>
        public string TXT65
        {
            get
            {
                return _TXT65;
            }

            set
            {
                _TXT65 = value;
                if (!_Lock65)
                {
                    _Lock65 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT65 = value;
                    }
                    _Lock65 = false;
                }
                this.NotifyPropertyChange("TXT65");
            }
        }

        /// <summary>
        /// If no default-constructed instance exists besides this one, the loop is empty and only
        /// this instance reports the TXT66 change.
        /// </summary>
        public string TXT66
        {
            get
            {
                return _TXT66;
            }

            set
            {
                _TXT66 = value;
                if (!_Lock66)
                {
                    _Lock66 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT66 = value;
                    }
                    _Lock66 = false;
                }
                this.NotifyPropertyChange("TXT66");
            }
        }

        /// <summary>
        /// The static field is updated before the loop, so a handler that runs for an early host
        /// already sees the final TXT67.
        /// </summary>
        public string TXT67
        {
            get
            {
                return _TXT67;
            }

            set
            {
                _TXT67 = value;
                if (!_Lock67)
                {
                    _Lock67 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT67 = value;
                    }
                    _Lock67 = false;
                }
                this.NotifyPropertyChange("TXT67");
            }
        }

        /// <summary>
        /// TXT68 is set by UpdateLanguage when the table has a row of that name, and from there it
        /// reaches every registered host.
        /// </summary>
        public string TXT68
        {
            get
            {
                return _TXT68;
            }

            set
            {
                _TXT68 = value;
                if (!_Lock68)
                {
                    _Lock68 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT68 = value;
                    }
                    _Lock68 = false;
                }
                this.NotifyPropertyChange("TXT68");
            }
        }

        /// <summary>
        /// CreateDataBinding(element, name, 69) copies TXT69 into the element once, because this
        /// slot has no Control69 or Prop69 to remember the element.
        /// </summary>
        public string TXT69
        {
            get
            {
                return _TXT69;
            }

            set
            {
                _TXT69 = value;
                if (!_Lock69)
                {
                    _Lock69 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT69 = value;
                    }
                    _Lock69 = false;
                }
                this.NotifyPropertyChange("TXT69");
            }
        }

        /// <summary>
        /// Every instance returns the same TXT70; the initial "TXT70" shows that no loaded row has
        /// supplied a text yet.
        /// </summary>
        public string TXT70
        {
            get
            {
                return _TXT70;
            }

            set
            {
                _TXT70 = value;
                if (!_Lock70)
                {
                    _Lock70 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT70 = value;
                    }
                    _Lock70 = false;
                }
                this.NotifyPropertyChange("TXT70");
            }
        }

        /// <summary>
        /// Notifying with "TXT71" lets bindings on this exact property name refresh on each
        /// registered instance.
        /// </summary>
        public string TXT71
        {
            get
            {
                return _TXT71;
            }

            set
            {
                _TXT71 = value;
                if (!_Lock71)
                {
                    _Lock71 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT71 = value;
                    }
                    _Lock71 = false;
                }
                this.NotifyPropertyChange("TXT71");
            }
        }

        /// <summary>
        /// The nested sets write the same value into _TXT72, so the loop leaves the stored text as
        /// it was given.
        /// </summary>
        public string TXT72
        {
            get
            {
                return _TXT72;
            }

            set
            {
                _TXT72 = value;
                if (!_Lock72)
                {
                    _Lock72 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT72 = value;
                    }
                    _Lock72 = false;
                }
                this.NotifyPropertyChange("TXT72");
            }
        }

        /// <summary>
        /// _Lock73 is a single static flag. It is set before the loop and cleared after it, so each
        /// outer set broadcasts exactly once.
        /// </summary>
        public string TXT73
        {
            get
            {
                return _TXT73;
            }

            set
            {
                _TXT73 = value;
                if (!_Lock73)
                {
                    _Lock73 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT73 = value;
                    }
                    _Lock73 = false;
                }
                this.NotifyPropertyChange("TXT73");
            }
        }

        /// <summary>
        /// Broadcast slot 74. The text is stored, then set on every host in TranslateList under
        /// _Lock74, then this instance notifies.
        /// </summary>
        public string TXT74
        {
            get
            {
                return _TXT74;
            }

            set
            {
                _TXT74 = value;
                if (!_Lock74)
                {
                    _Lock74 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT74 = value;
                    }
                    _Lock74 = false;
                }
                this.NotifyPropertyChange("TXT74");
            }
        }

        /// <summary>
        /// With _Lock75 raised, the nested host.TXT75 sets skip the loop; without it, the setter
        /// would call itself with no end.
        /// </summary>
        public string TXT75
        {
            get
            {
                return _TXT75;
            }

            set
            {
                _TXT75 = value;
                if (!_Lock75)
                {
                    _Lock75 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT75 = value;
                    }
                    _Lock75 = false;
                }
                this.NotifyPropertyChange("TXT75");
            }
        }

        /// <summary>
        /// Trace with hosts a and b, setting TXT76 through b: a and b notify in the loop, then b
        /// again, so b gets two events.
        /// </summary>
        public string TXT76
        {
            get
            {
                return _TXT76;
            }

            set
            {
                _TXT76 = value;
                if (!_Lock76)
                {
                    _Lock76 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT76 = value;
                    }
                    _Lock76 = false;
                }
                this.NotifyPropertyChange("TXT76");
            }
        }

        /// <summary>
        /// Writing TXT77 through a NoList instance notifies each registered host once and that
        /// instance once.
        /// </summary>
        public string TXT77
        {
            get
            {
                return _TXT77;
            }

            set
            {
                _TXT77 = value;
                if (!_Lock77)
                {
                    _Lock77 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT77 = value;
                    }
                    _Lock77 = false;
                }
                this.NotifyPropertyChange("TXT77");
            }
        }

        /// <summary>
        /// The loop needs TranslateList to exist; once it does, an empty list means only this
        /// instance raises PropertyChanged("TXT78").
        /// </summary>
        public string TXT78
        {
            get
            {
                return _TXT78;
            }

            set
            {
                _TXT78 = value;
                if (!_Lock78)
                {
                    _Lock78 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT78 = value;
                    }
                    _Lock78 = false;
                }
                this.NotifyPropertyChange("TXT78");
            }
        }

        /// <summary>
        /// Handlers for any host can read TXT79 and get the new value, because _TXT79 was set
        /// before the first notification.
        /// </summary>
        public string TXT79
        {
            get
            {
                return _TXT79;
            }

            set
            {
                _TXT79 = value;
                if (!_Lock79)
                {
                    _Lock79 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT79 = value;
                    }
                    _Lock79 = false;
                }
                this.NotifyPropertyChange("TXT79");
            }
        }

        /// <summary>
        /// UpdateLanguage reaches TXT80 by name and calls it on TranslateList[0]; the loop carries
        /// the text to the other hosts.
        /// </summary>
        public string TXT80
        {
            get
            {
                return _TXT80;
            }

            set
            {
                _TXT80 = value;
                if (!_Lock80)
                {
                    _Lock80 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT80 = value;
                    }
                    _Lock80 = false;
                }
                this.NotifyPropertyChange("TXT80");
            }
        }

        /// <summary>
        /// Slot 81 has no Control81 or Prop81, so CreateDataBinding with index 81 gives the element
        /// a single copy of the current text.
        /// </summary>
        public string TXT81
        {
            get
            {
                return _TXT81;
            }

            set
            {
                _TXT81 = value;
                if (!_Lock81)
                {
                    _Lock81 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT81 = value;
                    }
                    _Lock81 = false;
                }
                this.NotifyPropertyChange("TXT81");
            }
        }

        /// <summary>
        /// One static text for every instance; it stays "TXT82" while no loaded row named TXT82 has
        /// been applied.
        /// </summary>
        public string TXT82
        {
            get
            {
                return _TXT82;
            }

            set
            {
                _TXT82 = value;
                if (!_Lock82)
                {
                    _Lock82 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT82 = value;
                    }
                    _Lock82 = false;
                }
                this.NotifyPropertyChange("TXT82");
            }
        }

        /// <summary>
        /// The event name "TXT83" equals the property name, which data bindings on this property
        /// rely on to refresh.
        /// </summary>
        public string TXT83
        {
            get
            {
                return _TXT83;
            }

            set
            {
                _TXT83 = value;
                if (!_Lock83)
                {
                    _Lock83 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT83 = value;
                    }
                    _Lock83 = false;
                }
                this.NotifyPropertyChange("TXT83");
            }
        }

        /// <summary>
        /// The loop stores the same text into _TXT84 once per host, so the final stored value is
        /// the one given here.
        /// </summary>
        public string TXT84
        {
            get
            {
                return _TXT84;
            }

            set
            {
                _TXT84 = value;
                if (!_Lock84)
                {
                    _Lock84 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT84 = value;
                    }
                    _Lock84 = false;
                }
                this.NotifyPropertyChange("TXT84");
            }
        }

        /// <summary>
        /// _Lock85 is static and is cleared after the loop, so later writes from any instance
        /// broadcast again.
        /// </summary>
        public string TXT85
        {
            get
            {
                return _TXT85;
            }

            set
            {
                _TXT85 = value;
                if (!_Lock85)
                {
                    _Lock85 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT85 = value;
                    }
                    _Lock85 = false;
                }
                this.NotifyPropertyChange("TXT85");
            }
        }

        /// <summary>
        /// Element most recently bound to slot 86, replaced whenever CreateDataBinding runs again
        /// with index 86.
        /// </summary>
        public static object Control86 { get; set; }
        public static PropertyInfo Prop86 { get; set; }

        /// <summary>
        /// Control-bound slot 86 between broadcast slots. The setter stores the text and pushes it
        /// into Control86 through Prop86 once set; it raises no event.
        /// </summary>
        public string TXT86
        {
            get
            {
                return _TXT86;
            }

            set
            {
                _TXT86 = value;
                if (Prop86 != null)
                {
                    Prop86.SetValue(Control86, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 87. Store, set on each host under _Lock87 so each raises
        /// PropertyChanged("TXT87"), then notify for this instance.
        /// </summary>
        public string TXT87
        {
            get
            {
                return _TXT87;
            }

            set
            {
                _TXT87 = value;
                if (!_Lock87)
                {
                    _Lock87 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT87 = value;
                    }
                    _Lock87 = false;
                }
                this.NotifyPropertyChange("TXT87");
            }
        }

        /// <summary>
        /// _Lock88 keeps the nested sets from starting the loop again. Without it, each host.TXT88
        /// call would recurse until the stack overflows.
        /// </summary>
        public string TXT88
        {
            get
            {
                return _TXT88;
            }

            set
            {
                _TXT88 = value;
                if (!_Lock88)
                {
                    _Lock88 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT88 = value;
                    }
                    _Lock88 = false;
                }
                this.NotifyPropertyChange("TXT88");
            }
        }

        /// <summary>
        /// Trace with hosts a and b, setting TXT89 through a: a and b each notify in the loop, then
        /// a notifies a second time.
        /// </summary>
        public string TXT89
        {
            get
            {
                return _TXT89;
            }

            set
            {
                _TXT89 = value;
                if (!_Lock89)
                {
                    _Lock89 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT89 = value;
                    }
                    _Lock89 = false;
                }
                this.NotifyPropertyChange("TXT89");
            }
        }

        /// <summary>
        /// An instance outside TranslateList that sets TXT90 updates every host and receives only
        /// its own event.
        /// </summary>
        public string TXT90
        {
            get
            {
                return _TXT90;
            }

            set
            {
                _TXT90 = value;
                if (!_Lock90)
                {
                    _Lock90 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT90 = value;
                    }
                    _Lock90 = false;
                }
                this.NotifyPropertyChange("TXT90");
            }
        }

        /// <summary>
        /// If TranslateList is empty, nothing is looped over and this instance alone announces the
        /// new TXT91.
        /// </summary>
        public string TXT91
        {
            get
            {
                return _TXT91;
            }

            set
            {
                _TXT91 = value;
                if (!_Lock91)
                {
                    _Lock91 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT91 = value;
                    }
                    _Lock91 = false;
                }
                this.NotifyPropertyChange("TXT91");
            }
        }

        /// <summary>
        /// The static text is updated before any notification, so every handler reads the final
        /// TXT92.
        /// </summary>
        public string TXT92
        {
            get
            {
                return _TXT92;
            }

            set
            {
                _TXT92 = value;
                if (!_Lock92)
                {
                    _Lock92 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT92 = value;
                    }
                    _Lock92 = false;
                }
                this.NotifyPropertyChange("TXT92");
            }
        }

        /// <summary>
        /// A row named TXT93 reaches this setter through UpdateLanguage, and the loop then tells
        /// every registered host.
        /// </summary>
        public string TXT93
        {
            get
            {
                return _TXT93;
            }

            set
            {
                _TXT93 = value;
                if (!_Lock93)
                {
                    _Lock93 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT93 = value;
                    }
                    _Lock93 = false;
                }
                this.NotifyPropertyChange("TXT93");
            }
        }

        /// <summary>
        /// Index 94 has no binding pair, so CreateDataBinding only copies the text once; later
        /// values arrive through PropertyChanged.
        /// </summary>
        public string TXT94
        {
            get
            {
                return _TXT94;
            }

            set
            {
                _TXT94 = value;
                if (!_Lock94)
                {
                    _Lock94 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT94 = value;
                    }
                    _Lock94 = false;
                }
                this.NotifyPropertyChange("TXT94");
            }
        }

        /// <summary>
        /// Element bound to slot 95; Control95 is static and holds one element at a time.
        /// </summary>
        public static object Control95 { get; set; }
        /// <summary>
        /// The property of Control95 that receives TXT95; it stays null until a binding for index
        /// 95 finds the property.
        /// </summary>
        public static PropertyInfo Prop95 { get; set; }

        /// <summary>
        /// Slot 95 is control-bound: the text is stored and then written into Control95's property
        /// once Prop95 is set, with no PropertyChanged raised.
        /// </summary>
        public string TXT95
        {
            get
            {
                return _TXT95;
            }

            set
            {
                _TXT95 = value;
                if (Prop95 != null)
                {
                    Prop95.SetValue(Control95, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 96, guarded by _Lock96. Every registered host stores the text and raises
        /// PropertyChanged("TXT96"), then this instance does.
        /// </summary>
        public string TXT96
        {
            get
            {
                return _TXT96;
            }

            set
            {
                _TXT96 = value;
                if (!_Lock96)
                {
                    _Lock96 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT96 = value;
                    }
                    _Lock96 = false;
                }
                this.NotifyPropertyChange("TXT96");
            }
        }

        /// <summary>
        /// Setting _Lock97 before the loop makes each nested host.TXT97 set only store and notify,
        /// which prevents endless recursion.
        /// </summary>
        public string TXT97
        {
            get
            {
                return _TXT97;
            }

            set
            {
                _TXT97 = value;
                if (!_Lock97)
                {
                    _Lock97 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT97 = value;
                    }
                    _Lock97 = false;
                }
                this.NotifyPropertyChange("TXT97");
            }
        }

        /// <summary>
        /// Trace with three hosts, setting TXT98 through the second: all three notify inside the
        /// loop and the second notifies once more.
        /// </summary>
        public string TXT98
        {
            get
            {
                return _TXT98;
            }

            set
            {
                _TXT98 = value;
                if (!_Lock98)
                {
                    _Lock98 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT98 = value;
                    }
                    _Lock98 = false;
                }
                this.NotifyPropertyChange("TXT98");
            }
        }

        /// <summary>
        /// A NoList instance setting TXT99 produces one event on each registered host and one on
        /// itself.
        /// </summary>
        public string TXT99
        {
            get
            {
                return _TXT99;
            }

            set
            {
                _TXT99 = value;
                if (!_Lock99)
                {
                    _Lock99 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT99 = value;
                    }
                    _Lock99 = false;
                }
                this.NotifyPropertyChange("TXT99");
            }
        }

        /// <summary>
        /// With no instance registered, setting TXT100 raises PropertyChanged on this instance
        /// only.
        /// </summary>
        public string TXT100
        {
            get
            {
                return _TXT100;
            }

            set
            {
                _TXT100 = value;
                if (!_Lock100)
                {
                    _Lock100 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT100 = value;
                    }
                    _Lock100 = false;
                }
                this.NotifyPropertyChange("TXT100");
            }
        }

        /// <summary>
        /// Because _TXT101 is written before the loop, a handler can read TXT101 from any instance
        /// and get the new text.
        /// </summary>
        public string TXT101
        {
            get
            {
                return _TXT101;
            }

            set
            {
                _TXT101 = value;
                if (!_Lock101)
                {
                    _Lock101 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT101 = value;
                    }
                    _Lock101 = false;
                }
                this.NotifyPropertyChange("TXT101");
            }
        }

        /// <summary>
        /// UpdateLanguage sets TXT102 on TranslateList[0] when a row names it, and the loop spreads
        /// it to every host.
        /// </summary>
        public string TXT102
        {
            get
            {
                return _TXT102;
            }

            set
            {
                _TXT102 = value;
                if (!_Lock102)
                {
                    _Lock102 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT102 = value;
                    }
                    _Lock102 = false;
                }
                this.NotifyPropertyChange("TXT102");
            }
        }

        /// <summary>
        /// Slot 103 keeps no element, so an element bound with index 103 gets the text once and is
        /// not updated later.
        /// </summary>
        public string TXT103
        {
            get
            {
                return _TXT103;
            }

            set
            {
                _TXT103 = value;
                if (!_Lock103)
                {
                    _Lock103 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT103 = value;
                    }
                    _Lock103 = false;
                }
                this.NotifyPropertyChange("TXT103");
            }
        }

        /// <summary>
        /// Getter for the shared text. The value starts as "TXT104", the same default a row gets
        /// for a missing cell.
        /// </summary>
        public string TXT104
        {
            get
            {
                return _TXT104;
            }

            set
            {
                _TXT104 = value;
                if (!_Lock104)
                {
                    _Lock104 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT104 = value;
                    }
                    _Lock104 = false;
                }
                this.NotifyPropertyChange("TXT104");
            }
        }

        /// <summary>
        /// Notifications use the name "TXT105", so a binding on TXT105 with any registered instance
        /// as source updates.
        /// </summary>
        public string TXT105
        {
            get
            {
                return _TXT105;
            }

            set
            {
                _TXT105 = value;
                if (!_Lock105)
                {
                    _Lock105 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT105 = value;
                    }
                    _Lock105 = false;
                }
                this.NotifyPropertyChange("TXT105");
            }
        }

        /// <summary>
        /// Re-storing the same value in each nested set leaves _TXT106 holding the text passed to
        /// this setter.
        /// </summary>
        public string TXT106
        {
            get
            {
                return _TXT106;
            }

            set
            {
                _TXT106 = value;
                if (!_Lock106)
                {
                    _Lock106 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT106 = value;
                    }
                    _Lock106 = false;
                }
                this.NotifyPropertyChange("TXT106");
            }
        }

        /// <summary>
        /// _Lock107 is shared by every instance and is lowered right after the loop, so the next
        /// set of TXT107 broadcasts again.
        /// </summary>
        public string TXT107
        {
            get
            {
                return _TXT107;
            }

            set
            {
                _TXT107 = value;
                if (!_Lock107)
                {
                    _Lock107 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT107 = value;
                    }
                    _Lock107 = false;
                }
                this.NotifyPropertyChange("TXT107");
            }
        }

        /// <summary>
        /// Broadcast slot 108. The shared text is stored, set on each registered host under
        /// _Lock108, and announced last by this instance.
        /// </summary>
        public string TXT108
        {
            get
            {
                return _TXT108;
            }

            set
            {
                _TXT108 = value;
                if (!_Lock108)
                {
                    _Lock108 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT108 = value;
                    }
                    _Lock108 = false;
                }
                this.NotifyPropertyChange("TXT108");
            }
        }

        /// <summary>
        /// The lock check makes the nested host.TXT109 sets skip the loop; without it, they would
        /// recurse without end.
        /// </summary>
        public string TXT109
        {
            get
            {
                return _TXT109;
            }

            set
            {
                _TXT109 = value;
                if (!_Lock109)
                {
                    _Lock109 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT109 = value;
                    }
                    _Lock109 = false;
                }
                this.NotifyPropertyChange("TXT109");
            }
        }

        /// <summary>
        /// Trace with hosts a and b, setting TXT110 through a: the loop fires once on a and once on
        /// b, then a fires again.
        /// </summary>
        public string TXT110
        {
            get
            {
                return _TXT110;
            }

            set
            {
                _TXT110 = value;
                if (!_Lock110)
                {
                    _Lock110 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT110 = value;
                    }
                    _Lock110 = false;
                }
                this.NotifyPropertyChange("TXT110");
            }
        }

        /// <summary>
        /// Setting TXT111 on an unregistered instance reaches every host in TranslateList; that
        /// instance gets a single event.
        /// </summary>
        public string TXT111
        {
            get
            {
                return _TXT111;
            }

            set
            {
                _TXT111 = value;
                if (!_Lock111)
                {
                    _Lock111 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT111 = value;
                    }
                    _Lock111 = false;
                }
                this.NotifyPropertyChange("TXT111");
            }
        }

        /// <summary>
        /// An empty TranslateList turns the loop into a no-op, and only this instance reports
        /// TXT112.
        /// </summary>
        public string TXT112
        {
            get
            {
                return _TXT112;
            }

            set
            {
                _TXT112 = value;
                if (!_Lock112)
                {
                    _Lock112 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT112 = value;
                    }
                    _Lock112 = false;
                }
                this.NotifyPropertyChange("TXT112");
            }
        }

        /// <summary>
        /// Storing _TXT113 first means each handler, whichever host it belongs to, reads the new
        /// text.
        /// </summary>
        public string TXT113
        {
            get
            {
                return _TXT113;
            }

            set
            {
                _TXT113 = value;
                if (!_Lock113)
                {
                    _Lock113 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT113 = value;
                    }
                    _Lock113 = false;
                }
                this.NotifyPropertyChange("TXT113");
            }
        }

        /// <summary>
        /// UpdateLanguage finds TXT114 by name and sets it once; the loop makes every registered
        /// host raise its own event.
        /// </summary>
        public string TXT114
        {
            get
            {
                return _TXT114;
            }

            set
            {
                _TXT114 = value;
                if (!_Lock114)
                {
                    _Lock114 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT114 = value;
                    }
                    _Lock114 = false;
                }
                this.NotifyPropertyChange("TXT114");
            }
        }

        /// <summary>
        /// Index 115 has no Control115, so CreateDataBinding gives an element a copy once and the
        /// element does not follow later changes.
        /// </summary>
        public string TXT115
        {
            get
            {
                return _TXT115;
            }

            set
            {
                _TXT115 = value;
                if (!_Lock115)
                {
                    _Lock115 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT115 = value;
                    }
                    _Lock115 = false;
                }
                this.NotifyPropertyChange("TXT115");
            }
        }

        /// <summary>
        /// Every instance returns the same static TXT116; "TXT116" shows up until a loaded row
        /// supplies a text.
        /// </summary>
        public string TXT116
        {
            get
            {
                return _TXT116;
            }

            set
            {
                _TXT116 = value;
                if (!_Lock116)
                {
                    _Lock116 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT116 = value;
                    }
                    _Lock116 = false;
                }
                this.NotifyPropertyChange("TXT116");
            }
        }

        /// <summary>
        /// The event is named after the property, so bindings on TXT117 refresh on each registered
        /// instance.
        /// </summary>
        public string TXT117
        {
            get
            {
                return _TXT117;
            }

            set
            {
                _TXT117 = value;
                if (!_Lock117)
                {
                    _Lock117 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT117 = value;
                    }
                    _Lock117 = false;
                }
                this.NotifyPropertyChange("TXT117");
            }
        }

        /// <summary>
        /// The same value is written into _TXT118 once per host, so the loop does not change what
        /// the getter returns.
        /// </summary>
        public string TXT118
        {
            get
            {
                return _TXT118;
            }

            set
            {
                _TXT118 = value;
                if (!_Lock118)
                {
                    _Lock118 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT118 = value;
                    }
                    _Lock118 = false;
                }
                this.NotifyPropertyChange("TXT118");
            }
        }

        /// <summary>
        /// _Lock119 is a single static flag, raised for the length of the loop and then cleared.
        /// </summary>
        public string TXT119
        {
            get
            {
                return _TXT119;
            }

            set
            {
                _TXT119 = value;
                if (!_Lock119)
                {
                    _Lock119 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT119 = value;
                    }
                    _Lock119 = false;
                }
                this.NotifyPropertyChange("TXT119");
            }
        }

        /// <summary>
        /// Broadcast slot 120. Store, loop over the hosts under _Lock120 so each one raises
        /// PropertyChanged("TXT120"), then notify for this instance.
        /// </summary>
        public string TXT120
        {
            get
            {
                return _TXT120;
            }

            set
            {
                _TXT120 = value;
                if (!_Lock120)
                {
                    _Lock120 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT120 = value;
                    }
                    _Lock120 = false;
                }
                this.NotifyPropertyChange("TXT120");
            }
        }

        /// <summary>
        /// Without _Lock121, host.TXT121 would loop over TranslateList again from inside the loop
        /// and recurse with no end.
        /// </summary>
        public string TXT121
        {
            get
            {
                return _TXT121;
            }

            set
            {
                _TXT121 = value;
                if (!_Lock121)
                {
                    _Lock121 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT121 = value;
                    }
                    _Lock121 = false;
                }
                this.NotifyPropertyChange("TXT121");
            }
        }

        /// <summary>
        /// Trace with one host h, setting TXT122 through an unregistered instance u: h notifies in
        /// the loop, then u notifies.
        /// </summary>
        public string TXT122
        {
            get
            {
                return _TXT122;
            }

            set
            {
                _TXT122 = value;
                if (!_Lock122)
                {
                    _Lock122 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT122 = value;
                    }
                    _Lock122 = false;
                }
                this.NotifyPropertyChange("TXT122");
            }
        }

        /// <summary>
        /// Setting TXT123 through a host in TranslateList makes that host hear two events, one
        /// inside the loop and one after it.
        /// </summary>
        public string TXT123
        {
            get
            {
                return _TXT123;
            }

            set
            {
                _TXT123 = value;
                if (!_Lock123)
                {
                    _Lock123 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT123 = value;
                    }
                    _Lock123 = false;
                }
                this.NotifyPropertyChange("TXT123");
            }
        }

        /// <summary>
        /// If TranslateList holds no instances, the loop is skipped and this instance alone raises
        /// PropertyChanged("TXT124").
        /// </summary>
        public string TXT124
        {
            get
            {
                return _TXT124;
            }

            set
            {
                _TXT124 = value;
                if (!_Lock124)
                {
                    _Lock124 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT124 = value;
                    }
                    _Lock124 = false;
                }
                this.NotifyPropertyChange("TXT124");
            }
        }

        /// <summary>
        /// _TXT125 is written before the hosts are notified, so each handler reads the final text.
        /// </summary>
        public string TXT125
        {
            get
            {
                return _TXT125;
            }

            set
            {
                _TXT125 = value;
                if (!_Lock125)
                {
                    _Lock125 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT125 = value;
                    }
                    _Lock125 = false;
                }
                this.NotifyPropertyChange("TXT125");
            }
        }

        /// <summary>
        /// A row named TXT126 feeds this setter through UpdateLanguage on TranslateList[0], and the
        /// loop reaches the remaining hosts.
        /// </summary>
        public string TXT126
        {
            get
            {
                return _TXT126;
            }

            set
            {
                _TXT126 = value;
                if (!_Lock126)
                {
                    _Lock126 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT126 = value;
                    }
                    _Lock126 = false;
                }
                this.NotifyPropertyChange("TXT126");
            }
        }

        /// <summary>
        /// Slot 127 has no binding pair, so CreateDataBinding with index 127 makes a one-time copy
        /// into the element.
        /// </summary>
        public string TXT127
        {
            get
            {
                return _TXT127;
            }

            set
            {
                _TXT127 = value;
                if (!_Lock127)
                {
                    _Lock127 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT127 = value;
                    }
                    _Lock127 = false;
                }
                this.NotifyPropertyChange("TXT127");
            }
        }

        /// <summary>
        /// Shared text for every instance; "TXT128" remains until a loaded language has a row named
        /// TXT128.
        /// </summary>
        public string TXT128
        {
            get
            {
                return _TXT128;
            }

            set
            {
                _TXT128 = value;
                if (!_Lock128)
                {
                    _Lock128 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT128 = value;
                    }
                    _Lock128 = false;
                }
                this.NotifyPropertyChange("TXT128");
            }
        }

        /// <summary>
        /// PropertyChanged("TXT129") names this property exactly, so bindings on TXT129 refresh.
        /// </summary>
        public string TXT129
        {
            get
            {
                return _TXT129;
            }

            set
            {
                _TXT129 = value;
                if (!_Lock129)
                {
                    _Lock129 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT129 = value;
                    }
                    _Lock129 = false;
                }
                this.NotifyPropertyChange("TXT129");
            }
        }

        /// <summary>
        /// Each nested set writes the same value into _TXT130, so the stored text stays the one
        /// given here.
        /// </summary>
        public string TXT130
        {
            get
            {
                return _TXT130;
            }

            set
            {
                _TXT130 = value;
                if (!_Lock130)
                {
                    _Lock130 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT130 = value;
                    }
                    _Lock130 = false;
                }
                this.NotifyPropertyChange("TXT130");
            }
        }

        /// <summary>
        /// _Lock131 is static and is cleared after the loop, so any instance's next set broadcasts
        /// again.
        /// </summary>
        public string TXT131
        {
            get
            {
                return _TXT131;
            }

            set
            {
                _TXT131 = value;
                if (!_Lock131)
                {
                    _Lock131 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT131 = value;
                    }
                    _Lock131 = false;
                }
                this.NotifyPropertyChange("TXT131");
            }
        }

        /// <summary>
        /// Broadcast slot 132. The text goes into the static field, then into every host under
        /// _Lock132, and this instance notifies last.
        /// </summary>
        public string TXT132
        {
            get
            {
                return _TXT132;
            }

            set
            {
                _TXT132 = value;
                if (!_Lock132)
                {
                    _Lock132 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT132 = value;
                    }
                    _Lock132 = false;
                }
                this.NotifyPropertyChange("TXT132");
            }
        }

        /// <summary>
        /// The raised _Lock133 turns each nested set into a plain store plus notify; this is what
        /// stops the recursion.
        /// </summary>
        public string TXT133
        {
            get
            {
                return _TXT133;
            }

            set
            {
                _TXT133 = value;
                if (!_Lock133)
                {
                    _Lock133 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT133 = value;
                    }
                    _Lock133 = false;
                }
                this.NotifyPropertyChange("TXT133");
            }
        }

        /// <summary>
        /// Trace with hosts a and b, setting TXT134 through b: b and a each notify in the loop,
        /// then b notifies again.
        /// </summary>
        public string TXT134
        {
            get
            {
                return _TXT134;
            }

            set
            {
                _TXT134 = value;
                if (!_Lock134)
                {
                    _Lock134 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT134 = value;
                    }
                    _Lock134 = false;
                }
                this.NotifyPropertyChange("TXT134");
            }
        }

        /// <summary>
        /// A NoList instance that sets TXT135 updates every host and raises one event of its own.
        /// </summary>
        public string TXT135
        {
            get
            {
                return _TXT135;
            }

            set
            {
                _TXT135 = value;
                if (!_Lock135)
                {
                    _Lock135 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT135 = value;
                    }
                    _Lock135 = false;
                }
                this.NotifyPropertyChange("TXT135");
            }
        }

        /// <summary>
        /// When TranslateList is empty, setting TXT136 notifies this instance alone.
        /// </summary>
        public string TXT136
        {
            get
            {
                return _TXT136;
            }

            set
            {
                _TXT136 = value;
                if (!_Lock136)
                {
                    _Lock136 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT136 = value;
                    }
                    _Lock136 = false;
                }
                this.NotifyPropertyChange("TXT136");
            }
        }

        /// <summary>
        /// Handlers on any host read the new TXT137, because the static field is set before the
        /// loop begins.
        /// </summary>
        public string TXT137
        {
            get
            {
                return _TXT137;
            }

            set
            {
                _TXT137 = value;
                if (!_Lock137)
                {
                    _Lock137 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT137 = value;
                    }
                    _Lock137 = false;
                }
                this.NotifyPropertyChange("TXT137");
            }
        }

        /// <summary>
        /// UpdateLanguage sets TXT138 once, on TranslateList[0], and this loop carries the change
        /// to every registered host.
        /// </summary>
        public string TXT138
        {
            get
            {
                return _TXT138;
            }

            set
            {
                _TXT138 = value;
                if (!_Lock138)
                {
                    _Lock138 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT138 = value;
                    }
                    _Lock138 = false;
                }
                this.NotifyPropertyChange("TXT138");
            }
        }

        /// <summary>
        /// Index 139 has no Control139 or Prop139, so the element in CreateDataBinding gets a
        /// single copy of TXT139.
        /// </summary>
        public string TXT139
        {
            get
            {
                return _TXT139;
            }

            set
            {
                _TXT139 = value;
                if (!_Lock139)
                {
                    _Lock139 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT139 = value;
                    }
                    _Lock139 = false;
                }
                this.NotifyPropertyChange("TXT139");
            }
        }

        /// <summary>
        /// The getter returns the shared static text, "TXT140" before any matching row is applied.
        /// </summary>
        public string TXT140
        {
            get
            {
                return _TXT140;
            }

            set
            {
                _TXT140 = value;
                if (!_Lock140)
                {
                    _Lock140 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT140 = value;
                    }
                    _Lock140 = false;
                }
                this.NotifyPropertyChange("TXT140");
            }
        }

        /// <summary>
        /// Bindings on TXT141 refresh because the event name given here equals the property name.
        /// </summary>
        public string TXT141
        {
            get
            {
                return _TXT141;
            }

            set
            {
                _TXT141 = value;
                if (!_Lock141)
                {
                    _Lock141 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT141 = value;
                    }
                    _Lock141 = false;
                }
                this.NotifyPropertyChange("TXT141");
            }
        }

        /// <summary>
        /// The loop stores the same text into _TXT142 for each host, leaving the value unchanged.
        /// </summary>
        public string TXT142
        {
            get
            {
                return _TXT142;
            }

            set
            {
                _TXT142 = value;
                if (!_Lock142)
                {
                    _Lock142 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT142 = value;
                    }
                    _Lock142 = false;
                }
                this.NotifyPropertyChange("TXT142");
            }
        }

        /// <summary>
        /// _Lock143 is shared by all instances and is cleared right after the loop.
        /// </summary>
        public string TXT143
        {
            get
            {
                return _TXT143;
            }

            set
            {
                _TXT143 = value;
                if (!_Lock143)
                {
                    _Lock143 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT143 = value;
                    }
                    _Lock143 = false;
                }
                this.NotifyPropertyChange("TXT143");
            }
        }

        /// <summary>
        /// Element bound to slot 144; it is replaced when CreateDataBinding runs again with index
        /// 144.
        /// </summary>
        public static object Control144 { get; set; }
        public static PropertyInfo Prop144 { get; set; }

        /// <summary>
        /// Control-bound slot 144. The setter stores the text and writes it into Control144 through
        /// Prop144 once set; it raises no PropertyChanged.
        /// </summary>
        public string TXT144
        {
            get
            {
                return _TXT144;
            }

            set
            {
                _TXT144 = value;
                if (Prop144 != null)
                {
                    Prop144.SetValue(Control144, value, null);
                }
            }
        }

        /// <summary>
        /// Element bound to slot 145, held in a static property shared by all instances.
        /// </summary>
        public static object Control145 { get; set; }
        public static PropertyInfo Prop145 { get; set; }

        /// <summary>
        /// Writing TXT145 before a binding exists only stores it; CreateDataBinding with index 145
        /// later copies the stored text into the control.
        /// </summary>
        public string TXT145
        {
            get
            {
                return _TXT145;
            }

            set
            {
                _TXT145 = value;
                if (Prop145 != null)
                {
                    Prop145.SetValue(Control145, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 146. The text is stored, set on each registered host under _Lock146 so
        /// each notifies, then announced by this instance.
        /// </summary>
        public string TXT146
        {
            get
            {
                return _TXT146;
            }

            set
            {
                _TXT146 = value;
                if (!_Lock146)
                {
                    _Lock146 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT146 = value;
                    }
                    _Lock146 = false;
                }
                this.NotifyPropertyChange("TXT146");
            }
        }

        /// <summary>
        /// _Lock147 is raised before the loop; without it, each nested host.TXT147 set would run
        /// the loop again and never finish.
        /// </summary>
        public string TXT147
        {
            get
            {
                return _TXT147;
            }

            set
            {
                _TXT147 = value;
                if (!_Lock147)
                {
                    _Lock147 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT147 = value;
                    }
                    _Lock147 = false;
                }
                this.NotifyPropertyChange("TXT147");
            }
        }

        /// <summary>
        /// Trace with hosts a and b, setting TXT148 through a: a and b each notify once inside the
        /// loop, then a notifies again.
        /// </summary>
        public string TXT148
        {
            get
            {
                return _TXT148;
            }

            set
            {
                _TXT148 = value;
                if (!_Lock148)
                {
                    _Lock148 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT148 = value;
                    }
                    _Lock148 = false;
                }
                this.NotifyPropertyChange("TXT148");
            }
        }

        /// <summary>
        /// Setting TXT149 from an unregistered instance notifies every host once and that instance
        /// once.
        /// </summary>
        public string TXT149
        {
            get
            {
                return _TXT149;
            }

            set
            {
                _TXT149 = value;
                if (!_Lock149)
                {
                    _Lock149 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT149 = value;
                    }
                    _Lock149 = false;
                }
                this.NotifyPropertyChange("TXT149");
            }
        }

        /// <summary>
        /// An empty TranslateList leaves this instance as the only one notified of TXT150.
        /// </summary>
        public string TXT150
        {
            get
            {
                return _TXT150;
            }

            set
            {
                _TXT150 = value;
                if (!_Lock150)
                {
                    _Lock150 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT150 = value;
                    }
                    _Lock150 = false;
                }
                this.NotifyPropertyChange("TXT150");
            }
        }

        /// <summary>
        /// _TXT151 is set before the first event, so every handler reads the new text.
        /// </summary>
        public string TXT151
        {
            get
            {
                return _TXT151;
            }

            set
            {
                _TXT151 = value;
                if (!_Lock151)
                {
                    _Lock151 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT151 = value;
                    }
                    _Lock151 = false;
                }
                this.NotifyPropertyChange("TXT151");
            }
        }

        /// <summary>
        /// A row named TXT152 reaches this setter through UpdateLanguage, and the loop spreads it
        /// to every host.
        /// </summary>
        public string TXT152
        {
            get
            {
                return _TXT152;
            }

            set
            {
                _TXT152 = value;
                if (!_Lock152)
                {
                    _Lock152 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT152 = value;
                    }
                    _Lock152 = false;
                }
                this.NotifyPropertyChange("TXT152");
            }
        }

        /// <summary>
        /// Slot 153 has no binding pair, so CreateDataBinding with index 153 copies the text into
        /// the element only once.
        /// </summary>
        public string TXT153
        {
            get
            {
                return _TXT153;
            }

            set
            {
                _TXT153 = value;
                if (!_Lock153)
                {
                    _Lock153 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT153 = value;
                    }
                    _Lock153 = false;
                }
                this.NotifyPropertyChange("TXT153");
            }
        }

        /// <summary>
        /// Every instance returns the same TXT154, which is "TXT154" until a loaded row replaces
        /// it.
        /// </summary>
        public string TXT154
        {
            get
            {
                return _TXT154;
            }

            set
            {
                _TXT154 = value;
                if (!_Lock154)
                {
                    _Lock154 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT154 = value;
                    }
                    _Lock154 = false;
                }
                this.NotifyPropertyChange("TXT154");
            }
        }

        /// <summary>
        /// The event carries the property's own name, so bindings on TXT155 refresh.
        /// </summary>
        public string TXT155
        {
            get
            {
                return _TXT155;
            }

            set
            {
                _TXT155 = value;
                if (!_Lock155)
                {
                    _Lock155 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT155 = value;
                    }
                    _Lock155 = false;
                }
                this.NotifyPropertyChange("TXT155");
            }
        }

        /// <summary>
        /// The same value is stored into _TXT156 once per host, so the loop does not change the
        /// text.
        /// </summary>
        public string TXT156
        {
            get
            {
                return _TXT156;
            }

            set
            {
                _TXT156 = value;
                if (!_Lock156)
                {
                    _Lock156 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT156 = value;
                    }
                    _Lock156 = false;
                }
                this.NotifyPropertyChange("TXT156");
            }
        }

        /// <summary>
        /// _Lock157 is static, raised only while the loop runs and cleared after it.
        /// </summary>
        public string TXT157
        {
            get
            {
                return _TXT157;
            }

            set
            {
                _TXT157 = value;
                if (!_Lock157)
                {
                    _Lock157 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT157 = value;
                    }
                    _Lock157 = false;
                }
                this.NotifyPropertyChange("TXT157");
            }
        }

        /// <summary>
        /// Element bound to slot 158; binding index 158 again replaces it.
        /// </summary>
        public static object Control158 { get; set; }
        public static PropertyInfo Prop158 { get; set; }

        /// <summary>
        /// Control-bound slot 158. Store, then push into Control158's property once Prop158 is set;
        /// no event is raised.
        /// </summary>
        public string TXT158
        {
            get
            {
                return _TXT158;
            }

            set
            {
                _TXT158 = value;
                if (Prop158 != null)
                {
                    Prop158.SetValue(Control158, value, null);
                }
            }
        }

        /// <summary>
        /// Element bound to slot 159, shared by all instances through the static Control159.
        /// </summary>
        public static object Control159 { get; set; }
        public static PropertyInfo Prop159 { get; set; }

        /// <summary>
        /// The string goes into Control159 through reflection, so the property that Prop159 holds
        /// must accept a string.
        /// </summary>
        public string TXT159
        {
            get
            {
                return _TXT159;
            }

            set
            {
                _TXT159 = value;
                if (Prop159 != null)
                {
                    Prop159.SetValue(Control159, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 160, between control-bound slots. Under _Lock160 every registered host
        /// stores the text and raises PropertyChanged("TXT160"); this instance notifies last.
        /// </summary>
        public string TXT160
        {
            get
            {
                return _TXT160;
            }

            set
            {
                _TXT160 = value;
                if (!_Lock160)
                {
                    _Lock160 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT160 = value;
                    }
                    _Lock160 = false;
                }
                this.NotifyPropertyChange("TXT160");
            }
        }

        /// <summary>
        /// Element bound to slot 161, which starts a long run of control-bound slots reaching up to
        /// 240.
        /// </summary>
        public static object Control161 { get; set; }
        public static PropertyInfo Prop161 { get; set; }

        /// <summary>
        /// Control-bound slot 161. The setter stores the text and, once Prop161 is set, writes it
        /// into Control161's property. It raises no PropertyChanged.
        /// </summary>
        public string TXT161
        {
            get
            {
                return _TXT161;
            }

            set
            {
                _TXT161 = value;
                if (Prop161 != null)
                {
                    Prop161.SetValue(Control161, value, null);
                }
            }
        }

        public static object Control162 { get; set; }
        public static PropertyInfo Prop162 { get; set; }

        /// <summary>
        /// Writing TXT162 before index 162 is bound only stores the text; the later
        /// CreateDataBinding call copies it into the control.
        /// </summary>
        public string TXT162
        {
            get
            {
                return _TXT162;
            }

            set
            {
                _TXT162 = value;
                if (Prop162 != null)
                {
                    Prop162.SetValue(Control162, value, null);
                }
            }
        }

        public static object Control163 { get; set; }
        public static PropertyInfo Prop163 { get; set; }

        /// <summary>
        /// Control163 and Prop163 are static, so slot 163 feeds one control at a time; a new
        /// binding replaces the old one.
        /// </summary>
        public string TXT163
        {
            get
            {
                return _TXT163;
            }

            set
            {
                _TXT163 = value;
                if (Prop163 != null)
                {
                    Prop163.SetValue(Control163, value, null);
                }
            }
        }

        public static object Control164 { get; set; }
        public static PropertyInfo Prop164 { get; set; }

        /// <summary>
        /// Prop164.SetValue passes a string, so the bound property on Control164 must accept one or
        /// reflection throws.
        /// </summary>
        public string TXT164
        {
            get
            {
                return _TXT164;
            }

            set
            {
                _TXT164 = value;
                if (Prop164 != null)
                {
                    Prop164.SetValue(Control164, value, null);
                }
            }
        }

        public static object Control165 { get; set; }
        public static PropertyInfo Prop165 { get; set; }

        /// <summary>
        /// Example: after CreateDataBinding(label, "Text", 165), setting TXT165 to "Stop" makes
        /// label.Text read "Stop".
        /// </summary>
        public string TXT165
        {
            get
            {
                return _TXT165;
            }

            set
            {
                _TXT165 = value;
                if (Prop165 != null)
                {
                    Prop165.SetValue(Control165, value, null);
                }
            }
        }

        public static object Control166 { get; set; }
        public static PropertyInfo Prop166 { get; set; }

        /// <summary>
        /// No PropertyChanged is raised for TXT166, so data bindings on it do not refresh; only
        /// Control166 is updated.
        /// </summary>
        public string TXT166
        {
            get
            {
                return _TXT166;
            }

            set
            {
                _TXT166 = value;
                if (Prop166 != null)
                {
                    Prop166.SetValue(Control166, value, null);
                }
            }
        }

        public static object Control167 { get; set; }
        public static PropertyInfo Prop167 { get; set; }

        /// <summary>
        /// The getter returns the shared static text, "TXT167" until a loaded row named TXT167
        /// supplies one.
        /// </summary>
        public string TXT167
        {
            get
            {
                return _TXT167;
            }

            set
            {
                _TXT167 = value;
                if (Prop167 != null)
                {
                    Prop167.SetValue(Control167, value, null);
                }
            }
        }

        public static object Control168 { get; set; }
        public static PropertyInfo Prop168 { get; set; }

        /// <summary>
        /// UpdateLanguage sets TXT168 through TranslateList[0]; since the text and the binding pair
        /// are static, the instance used does not matter.
        /// </summary>
        public string TXT168
        {
            get
            {
                return _TXT168;
            }

            set
            {
                _TXT168 = value;
                if (Prop168 != null)
                {
                    Prop168.SetValue(Control168, value, null);
                }
            }
        }

        public static object Control169 { get; set; }
        public static PropertyInfo Prop169 { get; set; }

        /// <summary>
        /// The field is written before the push, so a reaction to the change in Control169 that
        /// reads TXT169 sees the new text.
        /// </summary>
        public string TXT169
        {
            get
            {
                return _TXT169;
            }

            set
            {
                _TXT169 = value;
                if (Prop169 != null)
                {
                    Prop169.SetValue(Control169, value, null);
                }
            }
        }

        public static object Control170 { get; set; }
        public static PropertyInfo Prop170 { get; set; }

        /// <summary>
        /// If the first binding for index 170 names a property the element lacks, Prop170 stays
        /// null and TXT170 is only stored.
        /// </summary>
        public string TXT170
        {
            get
            {
                return _TXT170;
            }

            set
            {
                _TXT170 = value;
                if (Prop170 != null)
                {
                    Prop170.SetValue(Control170, value, null);
                }
            }
        }

        public static object Control171 { get; set; }
        public static PropertyInfo Prop171 { get; set; }

        /// <summary>
        /// Control-bound slot 171. The text is stored and then pushed into Control171 once Prop171
        /// is set; registered hosts are not notified.
        /// </summary>
        public string TXT171
        {
            get
            {
                return _TXT171;
            }

            set
            {
                _TXT171 = value;
                if (Prop171 != null)
                {
                    Prop171.SetValue(Control171, value, null);
                }
            }
        }

        public static object Control172 { get; set; }
        public static PropertyInfo Prop172 { get; set; }

        /// <summary>
        /// Until CreateDataBinding with index 172 succeeds, Prop172 is null and setting TXT172
        /// changes only the shared field.
        /// </summary>
        public string TXT172
        {
            get
            {
                return _TXT172;
            }

            set
            {
                _TXT172 = value;
                if (Prop172 != null)
                {
                    Prop172.SetValue(Control172, value, null);
                }
            }
        }

        public static object Control173 { get; set; }
        public static PropertyInfo Prop173 { get; set; }

        /// <summary>
        /// Slot 173 holds one element in the static Control173; binding index 173 again moves the
        /// text to the newer element.
        /// </summary>
        public string TXT173
        {
            get
            {
                return _TXT173;
            }

            set
            {
                _TXT173 = value;
                if (Prop173 != null)
                {
                    Prop173.SetValue(Control173, value, null);
                }
            }
        }

        public static object Control174 { get; set; }
        public static PropertyInfo Prop174 { get; set; }

        /// <summary>
        /// The value given to Control174 is a string, so the target property that Prop174 holds
        /// must accept a string.
        /// </summary>
        public string TXT174
        {
            get
            {
                return _TXT174;
            }

            set
            {
                _TXT174 = value;
                if (Prop174 != null)
                {
                    Prop174.SetValue(Control174, value, null);
                }
            }
        }

        public static object Control175 { get; set; }
        public static PropertyInfo Prop175 { get; set; }

        /// <summary>
        /// Example: CreateDataBinding(btn, "Content", 175) sets btn.Content to TXT175, and setting
        /// TXT175 later to "Run" sets btn.Content to "Run".
        /// </summary>
        public string TXT175
        {
            get
            {
                return _TXT175;
            }

            set
            {
                _TXT175 = value;
                if (Prop175 != null)
                {
                    Prop175.SetValue(Control175, value, null);
                }
            }
        }

        public static object Control176 { get; set; }
        public static PropertyInfo Prop176 { get; set; }

        /// <summary>
        /// TXT176 raises no PropertyChanged, so the control in Control176 is the only place the new
        /// text shows up.
        /// </summary>
        public string TXT176
        {
            get
            {
                return _TXT176;
            }

            set
            {
                _TXT176 = value;
                if (Prop176 != null)
                {
                    Prop176.SetValue(Control176, value, null);
                }
            }
        }

        public static object Control177 { get; set; }
        public static PropertyInfo Prop177 { get; set; }

        /// <summary>
        /// Shared getter. It returns "TXT177" until a row named TXT177 in a loaded language
        /// replaces the text.
        /// </summary>
        public string TXT177
        {
            get
            {
                return _TXT177;
            }

            set
            {
                _TXT177 = value;
                if (Prop177 != null)
                {
                    Prop177.SetValue(Control177, value, null);
                }
            }
        }

        public static object Control178 { get; set; }
        public static PropertyInfo Prop178 { get; set; }

        /// <summary>
        /// When UpdateLanguage writes TXT178, the text goes into Control178 if index 178 has been
        /// bound.
        /// </summary>
        public string TXT178
        {
            get
            {
                return _TXT178;
            }

            set
            {
                _TXT178 = value;
                if (Prop178 != null)
                {
                    Prop178.SetValue(Control178, value, null);
                }
            }
        }

        public static object Control179 { get; set; }
        public static PropertyInfo Prop179 { get; set; }

        /// <summary>
        /// _TXT179 is updated before Prop179.SetValue runs, so TXT179 already returns the new text
        /// while the control is changing.
        /// </summary>
        public string TXT179
        {
            get
            {
                return _TXT179;
            }

            set
            {
                _TXT179 = value;
                if (Prop179 != null)
                {
                    Prop179.SetValue(Control179, value, null);
                }
            }
        }

        public static object Control180 { get; set; }
        public static PropertyInfo Prop180 { get; set; }

        /// <summary>
        /// If the first binding for index 180 found no matching property, Prop180 is null and this
        /// setter leaves Control180 unchanged.
        /// </summary>
        public string TXT180
        {
            get
            {
                return _TXT180;
            }

            set
            {
                _TXT180 = value;
                if (Prop180 != null)
                {
                    Prop180.SetValue(Control180, value, null);
                }
            }
        }

        public static object Control181 { get; set; }
        public static PropertyInfo Prop181 { get; set; }

        /// <summary>
        /// Control-bound slot 181. The setter stores the text and forwards it to Control181 through
        /// Prop181; it sends no change event.
        /// </summary>
        public string TXT181
        {
            get
            {
                return _TXT181;
            }

            set
            {
                _TXT181 = value;
                if (Prop181 != null)
                {
                    Prop181.SetValue(Control181, value, null);
                }
            }
        }

        public static object Control182 { get; set; }
        public static PropertyInfo Prop182 { get; set; }

        /// <summary>
        /// Writing TXT182 before binding index 182 only stores it; the control gets the text when
        /// CreateDataBinding runs.
        /// </summary>
        public string TXT182
        {
            get
            {
                return _TXT182;
            }

            set
            {
                _TXT182 = value;
                if (Prop182 != null)
                {
                    Prop182.SetValue(Control182, value, null);
                }
            }
        }

        public static object Control183 { get; set; }
        public static PropertyInfo Prop183 { get; set; }

        /// <summary>
        /// Control183 and Prop183 are single static values, so one control at a time is tied to
        /// slot 183.
        /// </summary>
        public string TXT183
        {
            get
            {
                return _TXT183;
            }

            set
            {
                _TXT183 = value;
                if (Prop183 != null)
                {
                    Prop183.SetValue(Control183, value, null);
                }
            }
        }

        public static object Control184 { get; set; }
        public static PropertyInfo Prop184 { get; set; }

        /// <summary>
        /// Reflection passes a string to Control184's property, so that property must accept a
        /// string.
        /// </summary>
        public string TXT184
        {
            get
            {
                return _TXT184;
            }

            set
            {
                _TXT184 = value;
                if (Prop184 != null)
                {
                    Prop184.SetValue(Control184, value, null);
                }
            }
        }

        public static object Control185 { get; set; }
        public static PropertyInfo Prop185 { get; set; }

        /// <summary>
        /// Example: with Control185 a label bound on "Text", setting TXT185 to "Done" changes the
        /// label to "Done".
        /// </summary>
        public string TXT185
        {
            get
            {
                return _TXT185;
            }

            set
            {
                _TXT185 = value;
                if (Prop185 != null)
                {
                    Prop185.SetValue(Control185, value, null);
                }
            }
        }

        public static object Control186 { get; set; }
        public static PropertyInfo Prop186 { get; set; }

        /// <summary>
        /// Bindings on TXT186 see no PropertyChanged, so the change reaches the screen only through
        /// Control186.
        /// </summary>
        public string TXT186
        {
            get
            {
                return _TXT186;
            }

            set
            {
                _TXT186 = value;
                if (Prop186 != null)
                {
                    Prop186.SetValue(Control186, value, null);
                }
            }
        }

        public static object Control187 { get; set; }
        public static PropertyInfo Prop187 { get; set; }

        /// <summary>
        /// Every instance returns the same TXT187, which reads "TXT187" until a loaded row supplies
        /// a text.
        /// </summary>
        public string TXT187
        {
            get
            {
                return _TXT187;
            }

            set
            {
                _TXT187 = value;
                if (Prop187 != null)
                {
                    Prop187.SetValue(Control187, value, null);
                }
            }
        }

        public static object Control188 { get; set; }
        public static PropertyInfo Prop188 { get; set; }

        /// <summary>
        /// UpdateLanguage writes TXT188 through TranslateList[0], and the push into Control188 then
        /// happens here.
        /// </summary>
        public string TXT188
        {
            get
            {
                return _TXT188;
            }

            set
            {
                _TXT188 = value;
                if (Prop188 != null)
                {
                    Prop188.SetValue(Control188, value, null);
                }
            }
        }

        public static object Control189 { get; set; }
        public static PropertyInfo Prop189 { get; set; }

        /// <summary>
        /// The text is stored first, so TXT189 returns the new value while Control189's property is
        /// being set.
        /// </summary>
        public string TXT189
        {
            get
            {
                return _TXT189;
            }

            set
            {
                _TXT189 = value;
                if (Prop189 != null)
                {
                    Prop189.SetValue(Control189, value, null);
                }
            }
        }

        public static object Control190 { get; set; }
        public static PropertyInfo Prop190 { get; set; }

        /// <summary>
        /// With no successful binding for index 190, Prop190 is null and setting TXT190 only stores
        /// the text.
        /// </summary>
        public string TXT190
        {
            get
            {
                return _TXT190;
            }

            set
            {
                _TXT190 = value;
                if (Prop190 != null)
                {
                    Prop190.SetValue(Control190, value, null);
                }
            }
        }

        public static object Control191 { get; set; }
        public static PropertyInfo Prop191 { get; set; }

        /// <summary>
        /// Control-bound slot 191. Store, then write into Control191 through Prop191 once that is
        /// set; nothing is broadcast.
        /// </summary>
        public string TXT191
        {
            get
            {
                return _TXT191;
            }

            set
            {
                _TXT191 = value;
                if (Prop191 != null)
                {
                    Prop191.SetValue(Control191, value, null);
                }
            }
        }

        public static object Control192 { get; set; }
        public static PropertyInfo Prop192 { get; set; }

        /// <summary>
        /// Before index 192 is bound, writing TXT192 just stores it; CreateDataBinding later copies
        /// it into the control.
        /// </summary>
        public string TXT192
        {
            get
            {
                return _TXT192;
            }

            set
            {
                _TXT192 = value;
                if (Prop192 != null)
                {
                    Prop192.SetValue(Control192, value, null);
                }
            }
        }

        public static object Control193 { get; set; }
        public static PropertyInfo Prop193 { get; set; }

        /// <summary>
        /// Binding index 193 a second time points this setter at the new element, since Control193
        /// holds only one.
        /// </summary>
        public string TXT193
        {
            get
            {
                return _TXT193;
            }

            set
            {
                _TXT193 = value;
                if (Prop193 != null)
                {
                    Prop193.SetValue(Control193, value, null);
                }
            }
        }

        public static object Control194 { get; set; }
        public static PropertyInfo Prop194 { get; set; }

        /// <summary>
        /// The property Prop194 refers to receives a string, so it has to accept a string value.
        /// </summary>
        public string TXT194
        {
            get
            {
                return _TXT194;
            }

            set
            {
                _TXT194 = value;
                if (Prop194 != null)
                {
                    Prop194.SetValue(Control194, value, null);
                }
            }
        }

        public static object Control195 { get; set; }
        public static PropertyInfo Prop195 { get; set; }

        /// <summary>
        /// Example: CreateDataBinding(box, "Text", 195) followed by setting TXT195 to "Name" makes
        /// box.Text read "Name".
        /// </summary>
        public string TXT195
        {
            get
            {
                return _TXT195;
            }

            set
            {
                _TXT195 = value;
                if (Prop195 != null)
                {
                    Prop195.SetValue(Control195, value, null);
                }
            }
        }

        public static object Control196 { get; set; }
        public static PropertyInfo Prop196 { get; set; }

        /// <summary>
        /// No event is raised for TXT196, so only the control in Control196 shows a new text.
        /// </summary>
        public string TXT196
        {
            get
            {
                return _TXT196;
            }

            set
            {
                _TXT196 = value;
                if (Prop196 != null)
                {
                    Prop196.SetValue(Control196, value, null);
                }
            }
        }

        public static object Control197 { get; set; }
        public static PropertyInfo Prop197 { get; set; }

        /// <summary>
        /// The getter returns the static text, "TXT197" until a loaded row named TXT197 replaces
        /// it.
        /// </summary>
        public string TXT197
        {
            get
            {
                return _TXT197;
            }

            set
            {
                _TXT197 = value;
                if (Prop197 != null)
                {
                    Prop197.SetValue(Control197, value, null);
                }
            }
        }

        public static object Control198 { get; set; }
        public static PropertyInfo Prop198 { get; set; }

        /// <summary>
        /// When a language is applied, UpdateLanguage sets TXT198, and this setter forwards the
        /// text to Control198 if it is bound.
        /// </summary>
        public string TXT198
        {
            get
            {
                return _TXT198;
            }

            set
            {
                _TXT198 = value;
                if (Prop198 != null)
                {
                    Prop198.SetValue(Control198, value, null);
                }
            }
        }

        public static object Control199 { get; set; }
        public static PropertyInfo Prop199 { get; set; }

        /// <summary>
        /// The shared field changes before Control199 does, so reading TXT199 during that change
        /// returns the new value.
        /// </summary>
        public string TXT199
        {
            get
            {
                return _TXT199;
            }

            set
            {
                _TXT199 = value;
                if (Prop199 != null)
                {
                    Prop199.SetValue(Control199, value, null);
                }
            }
        }

        public static object Control200 { get; set; }
        public static PropertyInfo Prop200 { get; set; }

        /// <summary>
        /// If the first binding for index 200 found no property, Prop200 stays null and Control200
        /// is not written.
        /// </summary>
        public string TXT200
        {
            get
            {
                return _TXT200;
            }

            set
            {
                _TXT200 = value;
                if (Prop200 != null)
                {
                    Prop200.SetValue(Control200, value, null);
                }
            }
        }

        public static object Control201 { get; set; }
        public static PropertyInfo Prop201 { get; set; }

        /// <summary>
        /// Control-bound slot 201. The text is stored, then pushed through Prop201 into Control201,
        /// with no PropertyChanged.
        /// </summary>
        public string TXT201
        {
            get
            {
                return _TXT201;
            }

            set
            {
                _TXT201 = value;
                if (Prop201 != null)
                {
                    Prop201.SetValue(Control201, value, null);
                }
            }
        }

        public static object Control202 { get; set; }
        public static PropertyInfo Prop202 { get; set; }

        /// <summary>
        /// A TXT202 value set before binding index 202 is kept and copied into the control by
        /// CreateDataBinding.
        /// </summary>
        public string TXT202
        {
            get
            {
                return _TXT202;
            }

            set
            {
                _TXT202 = value;
                if (Prop202 != null)
                {
                    Prop202.SetValue(Control202, value, null);
                }
            }
        }

        public static object Control203 { get; set; }
        public static PropertyInfo Prop203 { get; set; }

        /// <summary>
        /// Only one element at a time can be tied to slot 203, because Control203 and Prop203 are
        /// static.
        /// </summary>
        public string TXT203
        {
            get
            {
                return _TXT203;
            }

            set
            {
                _TXT203 = value;
                if (Prop203 != null)
                {
                    Prop203.SetValue(Control203, value, null);
                }
            }
        }

        public static object Control204 { get; set; }
        public static PropertyInfo Prop204 { get; set; }

        /// <summary>
        /// Control204's bound property must accept a string, because that is what Prop204.SetValue
        /// passes it.
        /// </summary>
        public string TXT204
        {
            get
            {
                return _TXT204;
            }

            set
            {
                _TXT204 = value;
                if (Prop204 != null)
                {
                    Prop204.SetValue(Control204, value, null);
                }
            }
        }

        public static object Control205 { get; set; }
        public static PropertyInfo Prop205 { get; set; }

        /// <summary>
        /// Example: after CreateDataBinding(label, "Text", 205), setting TXT205 to "Help" makes
        /// label.Text read "Help".
        /// </summary>
        public string TXT205
        {
            get
            {
                return _TXT205;
            }

            set
            {
                _TXT205 = value;
                if (Prop205 != null)
                {
                    Prop205.SetValue(Control205, value, null);
                }
            }
        }

        public static object Control206 { get; set; }
        public static PropertyInfo Prop206 { get; set; }

        /// <summary>
        /// TXT206 does not raise PropertyChanged, so data bindings on it keep the old text;
        /// Control206 gets the new one.
        /// </summary>
        public string TXT206
        {
            get
            {
                return _TXT206;
            }

            set
            {
                _TXT206 = value;
                if (Prop206 != null)
                {
                    Prop206.SetValue(Control206, value, null);
                }
            }
        }

        public static object Control207 { get; set; }
        public static PropertyInfo Prop207 { get; set; }

        /// <summary>
        /// The getter returns the shared TXT207, which is "TXT207" until a matching row is applied.
        /// </summary>
        public string TXT207
        {
            get
            {
                return _TXT207;
            }

            set
            {
                _TXT207 = value;
                if (Prop207 != null)
                {
                    Prop207.SetValue(Control207, value, null);
                }
            }
        }

        public static object Control208 { get; set; }
        public static PropertyInfo Prop208 { get; set; }

        /// <summary>
        /// UpdateLanguage sets TXT208 through the first registered instance; the static binding
        /// pair makes that choice irrelevant.
        /// </summary>
        public string TXT208
        {
            get
            {
                return _TXT208;
            }

            set
            {
                _TXT208 = value;
                if (Prop208 != null)
                {
                    Prop208.SetValue(Control208, value, null);
                }
            }
        }

        public static object Control209 { get; set; }
        public static PropertyInfo Prop209 { get; set; }

        /// <summary>
        /// Because _TXT209 is written first, TXT209 returns the new text while Control209 is
        /// updated.
        /// </summary>
        public string TXT209
        {
            get
            {
                return _TXT209;
            }

            set
            {
                _TXT209 = value;
                if (Prop209 != null)
                {
                    Prop209.SetValue(Control209, value, null);
                }
            }
        }

        public static object Control210 { get; set; }
        public static PropertyInfo Prop210 { get; set; }

        /// <summary>
        /// If index 210 was first bound with a property name the element lacks, Prop210 is null and
        /// this setter only stores.
        /// </summary>
        public string TXT210
        {
            get
            {
                return _TXT210;
            }

            set
            {
                _TXT210 = value;
                if (Prop210 != null)
                {
                    Prop210.SetValue(Control210, value, null);
                }
            }
        }

        public static object Control211 { get; set; }
        public static PropertyInfo Prop211 { get; set; }

        /// <summary>
        /// Control-bound slot 211. The setter stores the text and writes it into Control211 once
        /// Prop211 is set.
        /// </summary>
        public string TXT211
        {
            get
            {
                return _TXT211;
            }

            set
            {
                _TXT211 = value;
                if (Prop211 != null)
                {
                    Prop211.SetValue(Control211, value, null);
                }
            }
        }

        public static object Control212 { get; set; }
        public static PropertyInfo Prop212 { get; set; }

        /// <summary>
        /// Setting TXT212 before a binding exists only stores it, and the later binding copies it
        /// into the control.
        /// </summary>
        public string TXT212
        {
            get
            {
                return _TXT212;
            }

            set
            {
                _TXT212 = value;
                if (Prop212 != null)
                {
                    Prop212.SetValue(Control212, value, null);
                }
            }
        }

        public static object Control213 { get; set; }
        public static PropertyInfo Prop213 { get; set; }

        /// <summary>
        /// A second CreateDataBinding with index 213 replaces Control213 and Prop213, moving the
        /// text to the new control.
        /// </summary>
        public string TXT213
        {
            get
            {
                return _TXT213;
            }

            set
            {
                _TXT213 = value;
                if (Prop213 != null)
                {
                    Prop213.SetValue(Control213, value, null);
                }
            }
        }

        public static object Control214 { get; set; }
        public static PropertyInfo Prop214 { get; set; }

        /// <summary>
        /// The value is passed as a string to Control214's property, so that property must accept a
        /// string.
        /// </summary>
        public string TXT214
        {
            get
            {
                return _TXT214;
            }

            set
            {
                _TXT214 = value;
                if (Prop214 != null)
                {
                    Prop214.SetValue(Control214, value, null);
                }
            }
        }

        public static object Control215 { get; set; }
        public static PropertyInfo Prop215 { get; set; }

        /// <summary>
        /// Example: CreateDataBinding(item, "Header", 215) ties TXT215 to item.Header, so setting
        /// TXT215 to "View" sets the header to "View".
        /// </summary>
        public string TXT215
        {
            get
            {
                return _TXT215;
            }

            set
            {
                _TXT215 = value;
                if (Prop215 != null)
                {
                    Prop215.SetValue(Control215, value, null);
                }
            }
        }

        public static object Control216 { get; set; }
        public static PropertyInfo Prop216 { get; set; }

        /// <summary>
        /// No change event is raised for TXT216; Control216 is the only consumer that gets updated.
        /// </summary>
        public string TXT216
        {
            get
            {
                return _TXT216;
            }

            set
            {
                _TXT216 = value;
                if (Prop216 != null)
                {
                    Prop216.SetValue(Control216, value, null);
                }
            }
        }

        public static object Control217 { get; set; }
        public static PropertyInfo Prop217 { get; set; }

        /// <summary>
        /// Every instance shares TXT217, which is "TXT217" until a loaded row supplies a text.
        /// </summary>
        public string TXT217
        {
            get
            {
                return _TXT217;
            }

            set
            {
                _TXT217 = value;
                if (Prop217 != null)
                {
                    Prop217.SetValue(Control217, value, null);
                }
            }
        }

        public static object Control218 { get; set; }
        public static PropertyInfo Prop218 { get; set; }

        /// <summary>
        /// UpdateLanguage writes TXT218 by name, and the push into Control218 happens in this
        /// setter.
        /// </summary>
        public string TXT218
        {
            get
            {
                return _TXT218;
            }

            set
            {
                _TXT218 = value;
                if (Prop218 != null)
                {
                    Prop218.SetValue(Control218, value, null);
                }
            }
        }

        public static object Control219 { get; set; }
        public static PropertyInfo Prop219 { get; set; }

        /// <summary>
        /// The field is set before the push, so TXT219 already returns the new value while
        /// Control219 is changing.
        /// </summary>
        public string TXT219
        {
            get
            {
                return _TXT219;
            }

            set
            {
                _TXT219 = value;
                if (Prop219 != null)
                {
                    Prop219.SetValue(Control219, value, null);
                }
            }
        }

        public static object Control220 { get; set; }
        public static PropertyInfo Prop220 { get; set; }

        /// <summary>
        /// If the first binding for index 220 found no property, Prop220 is null and Control220 is
        /// left as it is.
        /// </summary>
        public string TXT220
        {
            get
            {
                return _TXT220;
            }

            set
            {
                _TXT220 = value;
                if (Prop220 != null)
                {
                    Prop220.SetValue(Control220, value, null);
                }
            }
        }

        public static object Control221 { get; set; }
        public static PropertyInfo Prop221 { get; set; }

        /// <summary>
        /// Control-bound slot 221. Store, then write into Control221's property through Prop221; no
        /// event follows.
        /// </summary>
        public string TXT221
        {
            get
            {
                return _TXT221;
            }

            set
            {
                _TXT221 = value;
                if (Prop221 != null)
                {
                    Prop221.SetValue(Control221, value, null);
                }
            }
        }

        public static object Control222 { get; set; }
        public static PropertyInfo Prop222 { get; set; }

        /// <summary>
        /// Before index 222 is bound, a write to TXT222 only stores it, and the binding copies it
        /// later.
        /// </summary>
        public string TXT222
        {
            get
            {
                return _TXT222;
            }

            set
            {
                _TXT222 = value;
                if (Prop222 != null)
                {
                    Prop222.SetValue(Control222, value, null);
                }
            }
        }

        public static object Control223 { get; set; }
        public static PropertyInfo Prop223 { get; set; }

        /// <summary>
        /// Control223 and Prop223 hold one element and one property, so slot 223 drives one
        /// control.
        /// </summary>
        public string TXT223
        {
            get
            {
                return _TXT223;
            }

            set
            {
                _TXT223 = value;
                if (Prop223 != null)
                {
                    Prop223.SetValue(Control223, value, null);
                }
            }
        }

        public static object Control224 { get; set; }
        public static PropertyInfo Prop224 { get; set; }

        /// <summary>
        /// Prop224 receives a string through SetValue, so Control224's property must accept one.
        /// </summary>
        public string TXT224
        {
            get
            {
                return _TXT224;
            }

            set
            {
                _TXT224 = value;
                if (Prop224 != null)
                {
                    Prop224.SetValue(Control224, value, null);
                }
            }
        }

        public static object Control225 { get; set; }
        public static PropertyInfo Prop225 { get; set; }

        /// <summary>
        /// Example: after CreateDataBinding(label, "Text", 225), setting TXT225 to "Exit" makes
        /// label.Text read "Exit".
        /// </summary>
        public string TXT225
        {
            get
            {
                return _TXT225;
            }

            set
            {
                _TXT225 = value;
                if (Prop225 != null)
                {
                    Prop225.SetValue(Control225, value, null);
                }
            }
        }

        public static object Control226 { get; set; }
        public static PropertyInfo Prop226 { get; set; }

        /// <summary>
        /// TXT226 raises no PropertyChanged, so data bindings on it do not update; Control226 does.
        /// </summary>
        public string TXT226
        {
            get
            {
                return _TXT226;
            }

            set
            {
                _TXT226 = value;
                if (Prop226 != null)
                {
                    Prop226.SetValue(Control226, value, null);
                }
            }
        }

        public static object Control227 { get; set; }
        public static PropertyInfo Prop227 { get; set; }

        /// <summary>
        /// The getter returns the static text, "TXT227" until a loaded row named TXT227 sets it.
        /// </summary>
        public string TXT227
        {
            get
            {
                return _TXT227;
            }

            set
            {
                _TXT227 = value;
                if (Prop227 != null)
                {
                    Prop227.SetValue(Control227, value, null);
                }
            }
        }

        public static object Control228 { get; set; }
        public static PropertyInfo Prop228 { get; set; }

        /// <summary>
        /// UpdateLanguage writes TXT228 through TranslateList[0], and this setter carries it on to
        /// Control228.
        /// </summary>
        public string TXT228
        {
            get
            {
                return _TXT228;
            }

            set
            {
                _TXT228 = value;
                if (Prop228 != null)
                {
                    Prop228.SetValue(Control228, value, null);
                }
            }
        }

        public static object Control229 { get; set; }
        public static PropertyInfo Prop229 { get; set; }

        /// <summary>
        /// Storing first means TXT229 returns the new text while Control229's property is being
        /// set.
        /// </summary>
        public string TXT229
        {
            get
            {
                return _TXT229;
            }

            set
            {
                _TXT229 = value;
                if (Prop229 != null)
                {
                    Prop229.SetValue(Control229, value, null);
                }
            }
        }

        public static object Control230 { get; set; }
        public static PropertyInfo Prop230 { get; set; }

        /// <summary>
        /// If index 230 was first bound with a property name the element lacks, Prop230 is null and
        /// only the field changes.
        /// </summary>
        public string TXT230
        {
            get
            {
                return _TXT230;
            }

            set
            {
                _TXT230 = value;
                if (Prop230 != null)
                {
                    Prop230.SetValue(Control230, value, null);
                }
            }
        }

        public static object Control231 { get; set; }
        public static PropertyInfo Prop231 { get; set; }

        /// <summary>
        /// Control-bound slot 231. The text is stored and written into Control231 once Prop231 is
        /// set, without any event.
        /// </summary>
        public string TXT231
        {
            get
            {
                return _TXT231;
            }

            set
            {
                _TXT231 = value;
                if (Prop231 != null)
                {
                    Prop231.SetValue(Control231, value, null);
                }
            }
        }

        public static object Control232 { get; set; }
        public static PropertyInfo Prop232 { get; set; }

        /// <summary>
        /// Writing TXT232 before binding index 232 only stores it; the control gets it when
        /// CreateDataBinding runs.
        /// </summary>
        public string TXT232
        {
            get
            {
                return _TXT232;
            }

            set
            {
                _TXT232 = value;
                if (Prop232 != null)
                {
                    Prop232.SetValue(Control232, value, null);
                }
            }
        }

        public static object Control233 { get; set; }
        public static PropertyInfo Prop233 { get; set; }

        /// <summary>
        /// Binding index 233 again replaces the element in the static Control233 and the property
        /// in Prop233.
        /// </summary>
        public string TXT233
        {
            get
            {
                return _TXT233;
            }

            set
            {
                _TXT233 = value;
                if (Prop233 != null)
                {
                    Prop233.SetValue(Control233, value, null);
                }
            }
        }

        public static object Control234 { get; set; }
        public static PropertyInfo Prop234 { get; set; }

        /// <summary>
        /// The string from this setter goes into Control234's property, so that property must
        /// accept a string.
        /// </summary>
        public string TXT234
        {
            get
            {
                return _TXT234;
            }

            set
            {
                _TXT234 = value;
                if (Prop234 != null)
                {
                    Prop234.SetValue(Control234, value, null);
                }
            }
        }

        public static object Control235 { get; set; }
        public static PropertyInfo Prop235 { get; set; }

        /// <summary>
        /// Example: CreateDataBinding(box, "Text", 235) followed by setting TXT235 to "Find" makes
        /// box.Text read "Find".
        /// </summary>
        public string TXT235
        {
            get
            {
                return _TXT235;
            }

            set
            {
                _TXT235 = value;
                if (Prop235 != null)
                {
                    Prop235.SetValue(Control235, value, null);
                }
            }
        }

        public static object Control236 { get; set; }
        public static PropertyInfo Prop236 { get; set; }

        /// <summary>
        /// No PropertyChanged is raised for TXT236, so Control236 is the only place that shows the
        /// change.
        /// </summary>
        public string TXT236
        {
            get
            {
                return _TXT236;
            }

            set
            {
                _TXT236 = value;
                if (Prop236 != null)
                {
                    Prop236.SetValue(Control236, value, null);
                }
            }
        }

        public static object Control237 { get; set; }
        public static PropertyInfo Prop237 { get; set; }

        /// <summary>
        /// Shared text; TXT237 reads "TXT237" until a matching row is applied.
        /// </summary>
        public string TXT237
        {
            get
            {
                return _TXT237;
            }

            set
            {
                _TXT237 = value;
                if (Prop237 != null)
                {
                    Prop237.SetValue(Control237, value, null);
                }
            }
        }

        public static object Control238 { get; set; }
        public static PropertyInfo Prop238 { get; set; }

        /// <summary>
        /// UpdateLanguage sets TXT238 by name, and this setter forwards it to Control238 when that
        /// slot is bound.
        /// </summary>
        public string TXT238
        {
            get
            {
                return _TXT238;
            }

            set
            {
                _TXT238 = value;
                if (Prop238 != null)
                {
                    Prop238.SetValue(Control238, value, null);
                }
            }
        }

        public static object Control239 { get; set; }
        public static PropertyInfo Prop239 { get; set; }

        /// <summary>
        /// The field is written before the push, so TXT239 returns the new text while Control239 is
        /// changing.
        /// </summary>
        public string TXT239
        {
            get
            {
                return _TXT239;
            }

            set
            {
                _TXT239 = value;
                if (Prop239 != null)
                {
                    Prop239.SetValue(Control239, value, null);
                }
            }
        }

        public static object Control240 { get; set; }
        public static PropertyInfo Prop240 { get; set; }

        /// <summary>
        /// Last slot of the control-bound run. If its first binding found no property, Prop240
        /// stays null and TXT240 is only stored.
        /// </summary>
        public string TXT240
        {
            get
            {
                return _TXT240;
            }

            set
            {
                _TXT240 = value;
                if (Prop240 != null)
                {
                    Prop240.SetValue(Control240, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 241. Store, set on every registered host under _Lock241 so each raises
        /// PropertyChanged("TXT241"), then notify for this instance.
        /// </summary>
        public string TXT241
        {
            get
            {
                return _TXT241;
            }

            set
            {
                _TXT241 = value;
                if (!_Lock241)
                {
                    _Lock241 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT241 = value;
                    }
                    _Lock241 = false;
                }
                this.NotifyPropertyChange("TXT241");
            }
        }

        /// <summary>
        /// _Lock242 makes the nested host.TXT242 sets skip the loop; without it, the setter would
        /// recurse without end.
        /// </summary>
        public string TXT242
        {
            get
            {
                return _TXT242;
            }

            set
            {
                _TXT242 = value;
                if (!_Lock242)
                {
                    _Lock242 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT242 = value;
                    }
                    _Lock242 = false;
                }
                this.NotifyPropertyChange("TXT242");
            }
        }

        /// <summary>
        /// Trace with hosts a and b, setting TXT243 through a: a and b notify inside the loop, then
        /// a notifies again.
        /// </summary>
        public string TXT243
        {
            get
            {
                return _TXT243;
            }

            set
            {
                _TXT243 = value;
                if (!_Lock243)
                {
                    _Lock243 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT243 = value;
                    }
                    _Lock243 = false;
                }
                this.NotifyPropertyChange("TXT243");
            }
        }

        /// <summary>
        /// Element bound to slot 244, the single control-bound slot among broadcast slots 241 to
        /// 249.
        /// </summary>
        public static object Control244 { get; set; }
        public static PropertyInfo Prop244 { get; set; }

        /// <summary>
        /// Control-bound slot 244. The setter stores the text and pushes it into Control244 through
        /// Prop244 once set; it raises no event.
        /// </summary>
        public string TXT244
        {
            get
            {
                return _TXT244;
            }

            set
            {
                _TXT244 = value;
                if (Prop244 != null)
                {
                    Prop244.SetValue(Control244, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 245. Setting it through a NoList instance gives each registered host one
        /// event and that instance one.
        /// </summary>
        public string TXT245
        {
            get
            {
                return _TXT245;
            }

            set
            {
                _TXT245 = value;
                if (!_Lock245)
                {
                    _Lock245 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT245 = value;
                    }
                    _Lock245 = false;
                }
                this.NotifyPropertyChange("TXT245");
            }
        }

        /// <summary>
        /// With TranslateList empty, the loop is skipped and only this instance raises
        /// PropertyChanged("TXT246").
        /// </summary>
        public string TXT246
        {
            get
            {
                return _TXT246;
            }

            set
            {
                _TXT246 = value;
                if (!_Lock246)
                {
                    _Lock246 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT246 = value;
                    }
                    _Lock246 = false;
                }
                this.NotifyPropertyChange("TXT246");
            }
        }

        /// <summary>
        /// _TXT247 is written before any host is notified, so each handler reads the final text.
        /// </summary>
        public string TXT247
        {
            get
            {
                return _TXT247;
            }

            set
            {
                _TXT247 = value;
                if (!_Lock247)
                {
                    _Lock247 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT247 = value;
                    }
                    _Lock247 = false;
                }
                this.NotifyPropertyChange("TXT247");
            }
        }

        /// <summary>
        /// A row named TXT248 reaches this setter through UpdateLanguage, and the loop passes it to
        /// every host.
        /// </summary>
        public string TXT248
        {
            get
            {
                return _TXT248;
            }

            set
            {
                _TXT248 = value;
                if (!_Lock248)
                {
                    _Lock248 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT248 = value;
                    }
                    _Lock248 = false;
                }
                this.NotifyPropertyChange("TXT248");
            }
        }

        /// <summary>
        /// Slot 249 has no Control249 or Prop249, so CreateDataBinding with index 249 copies the
        /// text into the element only once.
        /// </summary>
        public string TXT249
        {
            get
            {
                return _TXT249;
            }

            set
            {
                _TXT249 = value;
                if (!_Lock249)
                {
                    _Lock249 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT249 = value;
                    }
                    _Lock249 = false;
                }
                this.NotifyPropertyChange("TXT249");
            }
        }

        /// <summary>
        /// Element bound to slot 250, held in a static property shared by all instances.
        /// </summary>
        public static object Control250 { get; set; }
        public static PropertyInfo Prop250 { get; set; }

        /// <summary>
        /// Control-bound slot 250. Store, then push into Control250's property once Prop250 is set;
        /// hosts in TranslateList are not notified.
        /// </summary>
        public string TXT250
        {
            get
            {
                return _TXT250;
            }

            set
            {
                _TXT250 = value;
                if (Prop250 != null)
                {
                    Prop250.SetValue(Control250, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 251, under _Lock251. Besides notifying every host, its field _TXT251 is
        /// read directly at the end of UpdateLanguage to name the first tree node.
        /// </summary>
        public string TXT251
        {
            get
            {
                return _TXT251;
            }

            set
            {
                _TXT251 = value;
                if (!_Lock251)
                {
                    _Lock251 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT251 = value;
                    }
                    _Lock251 = false;
                }
                this.NotifyPropertyChange("TXT251");
            }
        }

        /// <summary>
        /// Broadcast slot 252. UpdateLanguage copies _TXT252 into the second tree node after
        /// applying the rows, so that node needs no binding.
        /// </summary>
        public string TXT252
        {
            get
            {
                return _TXT252;
            }

            set
            {
                _TXT252 = value;
                if (!_Lock252)
                {
                    _Lock252 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT252 = value;
                    }
                    _Lock252 = false;
                }
                this.NotifyPropertyChange("TXT252");
            }
        }

        /// <summary>
        /// Broadcast slot 253. Its stored text is also copied into the third tree node by
        /// UpdateLanguage, after the loop over rows.
        /// </summary>
        public string TXT253
        {
            get
            {
                return _TXT253;
            }

            set
            {
                _TXT253 = value;
                if (!_Lock253)
                {
                    _Lock253 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT253 = value;
                    }
                    _Lock253 = false;
                }
                this.NotifyPropertyChange("TXT253");
            }
        }

        /// <summary>
        /// Broadcast slot 254. The fourth tree node takes _TXT254 at the end of UpdateLanguage;
        /// setting TXT254 by other means does not update that node.
        /// </summary>
        public string TXT254
        {
            get
            {
                return _TXT254;
            }

            set
            {
                _TXT254 = value;
                if (!_Lock254)
                {
                    _Lock254 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT254 = value;
                    }
                    _Lock254 = false;
                }
                this.NotifyPropertyChange("TXT254");
            }
        }

        /// <summary>
        /// Broadcast slot 255. The text is stored, set on each host under _Lock255, and announced
        /// last by this instance.
        /// </summary>
        public string TXT255
        {
            get
            {
                return _TXT255;
            }

            set
            {
                _TXT255 = value;
                if (!_Lock255)
                {
                    _Lock255 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT255 = value;
                    }
                    _Lock255 = false;
                }
                this.NotifyPropertyChange("TXT255");
            }
        }

        /// <summary>
        /// _Lock256 is raised before the loop so the nested sets only store and notify; without it
        /// they would recurse with no end.
        /// </summary>
        public string TXT256
        {
            get
            {
                return _TXT256;
            }

            set
            {
                _TXT256 = value;
                if (!_Lock256)
                {
                    _Lock256 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT256 = value;
                    }
                    _Lock256 = false;
                }
                this.NotifyPropertyChange("TXT256");
            }
        }

        /// <summary>
        /// Trace with hosts a and b, setting TXT257 through b: a and b each fire inside the loop,
        /// then b fires again.
        /// </summary>
        public string TXT257
        {
            get
            {
                return _TXT257;
            }

            set
            {
                _TXT257 = value;
                if (!_Lock257)
                {
                    _Lock257 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT257 = value;
                    }
                    _Lock257 = false;
                }
                this.NotifyPropertyChange("TXT257");
            }
        }

        /// <summary>
        /// An unregistered instance that sets TXT258 updates every host and hears only its own
        /// event.
        /// </summary>
        public string TXT258
        {
            get
            {
                return _TXT258;
            }

            set
            {
                _TXT258 = value;
                if (!_Lock258)
                {
                    _Lock258 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT258 = value;
                    }
                    _Lock258 = false;
                }
                this.NotifyPropertyChange("TXT258");
            }
        }

        /// <summary>
        /// If no instance is registered, setting TXT259 notifies this instance only.
        /// </summary>
        public string TXT259
        {
            get
            {
                return _TXT259;
            }

            set
            {
                _TXT259 = value;
                if (!_Lock259)
                {
                    _Lock259 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT259 = value;
                    }
                    _Lock259 = false;
                }
                this.NotifyPropertyChange("TXT259");
            }
        }

        /// <summary>
        /// Handlers read the new TXT260 from any instance, because the field is written before the
        /// loop.
        /// </summary>
        public string TXT260
        {
            get
            {
                return _TXT260;
            }

            set
            {
                _TXT260 = value;
                if (!_Lock260)
                {
                    _Lock260 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT260 = value;
                    }
                    _Lock260 = false;
                }
                this.NotifyPropertyChange("TXT260");
            }
        }

        /// <summary>
        /// UpdateLanguage sets TXT261 once, on TranslateList[0]; the loop carries it to every
        /// registered host.
        /// </summary>
        public string TXT261
        {
            get
            {
                return _TXT261;
            }

            set
            {
                _TXT261 = value;
                if (!_Lock261)
                {
                    _Lock261 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT261 = value;
                    }
                    _Lock261 = false;
                }
                this.NotifyPropertyChange("TXT261");
            }
        }

        /// <summary>
        /// Index 262 has no binding pair, so an element bound with index 262 gets a single copy of
        /// the text.
        /// </summary>
        public string TXT262
        {
            get
            {
                return _TXT262;
            }

            set
            {
                _TXT262 = value;
                if (!_Lock262)
                {
                    _Lock262 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT262 = value;
                    }
                    _Lock262 = false;
                }
                this.NotifyPropertyChange("TXT262");
            }
        }

        /// <summary>
        /// Shared getter, returning "TXT263" until a loaded row named TXT263 supplies a text.
        /// </summary>
        public string TXT263
        {
            get
            {
                return _TXT263;
            }

            set
            {
                _TXT263 = value;
                if (!_Lock263)
                {
                    _Lock263 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT263 = value;
                    }
                    _Lock263 = false;
                }
                this.NotifyPropertyChange("TXT263");
            }
        }

        /// <summary>
        /// The event name "TXT264" equals the property name, so bindings on it refresh on each
        /// registered instance.
        /// </summary>
        public string TXT264
        {
            get
            {
                return _TXT264;
            }

            set
            {
                _TXT264 = value;
                if (!_Lock264)
                {
                    _Lock264 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT264 = value;
                    }
                    _Lock264 = false;
                }
                this.NotifyPropertyChange("TXT264");
            }
        }

        /// <summary>
        /// The nested sets store the same value into _TXT265, so the loop leaves the text
        /// unchanged.
        /// </summary>
        public string TXT265
        {
            get
            {
                return _TXT265;
            }

            set
            {
                _TXT265 = value;
                if (!_Lock265)
                {
                    _Lock265 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT265 = value;
                    }
                    _Lock265 = false;
                }
                this.NotifyPropertyChange("TXT265");
            }
        }

        /// <summary>
        /// _Lock266 is one static flag, raised during the loop and cleared after it.
        /// </summary>
        public string TXT266
        {
            get
            {
                return _TXT266;
            }

            set
            {
                _TXT266 = value;
                if (!_Lock266)
                {
                    _Lock266 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT266 = value;
                    }
                    _Lock266 = false;
                }
                this.NotifyPropertyChange("TXT266");
            }
        }

        /// <summary>
        /// Broadcast slot 267. Store, loop over the hosts under _Lock267 so each one raises
        /// PropertyChanged("TXT267"), then notify for this instance.
        /// </summary>
        public string TXT267
        {
            get
            {
                return _TXT267;
            }

            set
            {
                _TXT267 = value;
                if (!_Lock267)
                {
                    _Lock267 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT267 = value;
                    }
                    _Lock267 = false;
                }
                this.NotifyPropertyChange("TXT267");
            }
        }

        /// <summary>
        /// Without _Lock268, each host.TXT268 call would start the loop again and never return.
        /// </summary>
        public string TXT268
        {
            get
            {
                return _TXT268;
            }

            set
            {
                _TXT268 = value;
                if (!_Lock268)
                {
                    _Lock268 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT268 = value;
                    }
                    _Lock268 = false;
                }
                this.NotifyPropertyChange("TXT268");
            }
        }

        /// <summary>
        /// Trace with one host h, setting TXT269 through h: h notifies inside the loop and once
        /// more after it.
        /// </summary>
        public string TXT269
        {
            get
            {
                return _TXT269;
            }

            set
            {
                _TXT269 = value;
                if (!_Lock269)
                {
                    _Lock269 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT269 = value;
                    }
                    _Lock269 = false;
                }
                this.NotifyPropertyChange("TXT269");
            }
        }

        /// <summary>
        /// Setting TXT270 through a NoList instance notifies each registered host once and that
        /// instance once.
        /// </summary>
        public string TXT270
        {
            get
            {
                return _TXT270;
            }

            set
            {
                _TXT270 = value;
                if (!_Lock270)
                {
                    _Lock270 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT270 = value;
                    }
                    _Lock270 = false;
                }
                this.NotifyPropertyChange("TXT270");
            }
        }

        /// <summary>
        /// An empty TranslateList means only this instance raises PropertyChanged("TXT271").
        /// </summary>
        public string TXT271
        {
            get
            {
                return _TXT271;
            }

            set
            {
                _TXT271 = value;
                if (!_Lock271)
                {
                    _Lock271 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT271 = value;
                    }
                    _Lock271 = false;
                }
                this.NotifyPropertyChange("TXT271");
            }
        }

        /// <summary>
        /// _TXT272 holds the new text before any event fires, so every handler reads it.
        /// </summary>
        public string TXT272
        {
            get
            {
                return _TXT272;
            }

            set
            {
                _TXT272 = value;
                if (!_Lock272)
                {
                    _Lock272 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT272 = value;
                    }
                    _Lock272 = false;
                }
                this.NotifyPropertyChange("TXT272");
            }
        }

        /// <summary>
        /// A row named TXT273 feeds this setter through UpdateLanguage, and the loop passes it on
        /// to every host.
        /// </summary>
        public string TXT273
        {
            get
            {
                return _TXT273;
            }

            set
            {
                _TXT273 = value;
                if (!_Lock273)
                {
                    _Lock273 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT273 = value;
                    }
                    _Lock273 = false;
                }
                this.NotifyPropertyChange("TXT273");
            }
        }

        /// <summary>
        /// Slot 274 has no Control274 or Prop274, so CreateDataBinding with index 274 makes a
        /// one-time copy.
        /// </summary>
        public string TXT274
        {
            get
            {
                return _TXT274;
            }

            set
            {
                _TXT274 = value;
                if (!_Lock274)
                {
                    _Lock274 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT274 = value;
                    }
                    _Lock274 = false;
                }
                this.NotifyPropertyChange("TXT274");
            }
        }

        /// <summary>
        /// Every instance returns the same TXT275, which is "TXT275" until a language with that row
        /// is applied.
        /// </summary>
        public string TXT275
        {
            get
            {
                return _TXT275;
            }

            set
            {
                _TXT275 = value;
                if (!_Lock275)
                {
                    _Lock275 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT275 = value;
                    }
                    _Lock275 = false;
                }
                this.NotifyPropertyChange("TXT275");
            }
        }

        /// <summary>
        /// PropertyChanged("TXT276") names this property exactly, so bindings on TXT276 update.
        /// </summary>
        public string TXT276
        {
            get
            {
                return _TXT276;
            }

            set
            {
                _TXT276 = value;
                if (!_Lock276)
                {
                    _Lock276 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT276 = value;
                    }
                    _Lock276 = false;
                }
                this.NotifyPropertyChange("TXT276");
            }
        }

        /// <summary>
        /// Each host's nested set stores the same value, so _TXT277 keeps the text given here.
        /// </summary>
        public string TXT277
        {
            get
            {
                return _TXT277;
            }

            set
            {
                _TXT277 = value;
                if (!_Lock277)
                {
                    _Lock277 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT277 = value;
                    }
                    _Lock277 = false;
                }
                this.NotifyPropertyChange("TXT277");
            }
        }

        /// <summary>
        /// _Lock278 is static and cleared after the loop, so the next set from any instance
        /// broadcasts again.
        /// </summary>
        public string TXT278
        {
            get
            {
                return _TXT278;
            }

            set
            {
                _TXT278 = value;
                if (!_Lock278)
                {
                    _Lock278 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT278 = value;
                    }
                    _Lock278 = false;
                }
                this.NotifyPropertyChange("TXT278");
            }
        }

        /// <summary>
        /// Broadcast slot 279. The text is stored, set on every host under _Lock279, then announced
        /// by this instance.
        /// </summary>
        public string TXT279
        {
            get
            {
                return _TXT279;
            }

            set
            {
                _TXT279 = value;
                if (!_Lock279)
                {
                    _Lock279 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT279 = value;
                    }
                    _Lock279 = false;
                }
                this.NotifyPropertyChange("TXT279");
            }
        }

        /// <summary>
        /// Raising _Lock280 first keeps the nested host.TXT280 sets from looping again, which would
        /// otherwise recurse without end.
        /// </summary>
        public string TXT280
        {
            get
            {
                return _TXT280;
            }

            set
            {
                _TXT280 = value;
                if (!_Lock280)
                {
                    _Lock280 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT280 = value;
                    }
                    _Lock280 = false;
                }
                this.NotifyPropertyChange("TXT280");
            }
        }

        /// <summary>
        /// Trace with hosts a, b and c, setting TXT281 through c: a, b and c notify inside the
        /// loop, then c notifies again.
        /// </summary>
        public string TXT281
        {
            get
            {
                return _TXT281;
            }

            set
            {
                _TXT281 = value;
                if (!_Lock281)
                {
                    _Lock281 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT281 = value;
                    }
                    _Lock281 = false;
                }
                this.NotifyPropertyChange("TXT281");
            }
        }

        /// <summary>
        /// An instance outside TranslateList that sets TXT282 reaches every host and gets one event
        /// of its own.
        /// </summary>
        public string TXT282
        {
            get
            {
                return _TXT282;
            }

            set
            {
                _TXT282 = value;
                if (!_Lock282)
                {
                    _Lock282 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT282 = value;
                    }
                    _Lock282 = false;
                }
                this.NotifyPropertyChange("TXT282");
            }
        }

        /// <summary>
        /// With TranslateList empty, the new TXT283 is announced only by this instance.
        /// </summary>
        public string TXT283
        {
            get
            {
                return _TXT283;
            }

            set
            {
                _TXT283 = value;
                if (!_Lock283)
                {
                    _Lock283 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT283 = value;
                    }
                    _Lock283 = false;
                }
                this.NotifyPropertyChange("TXT283");
            }
        }

        /// <summary>
        /// The field is written before the loop, so handlers on every host read the new TXT284.
        /// </summary>
        public string TXT284
        {
            get
            {
                return _TXT284;
            }

            set
            {
                _TXT284 = value;
                if (!_Lock284)
                {
                    _Lock284 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT284 = value;
                    }
                    _Lock284 = false;
                }
                this.NotifyPropertyChange("TXT284");
            }
        }

        /// <summary>
        /// Element bound to slot 285; binding index 285 again replaces it.
        /// </summary>
        public static object Control285 { get; set; }
        public static PropertyInfo Prop285 { get; set; }

        /// <summary>
        /// Control-bound slot 285. The setter stores the text and writes it into Control285 through
        /// Prop285 once set; no PropertyChanged.
        /// </summary>
        public string TXT285
        {
            get
            {
                return _TXT285;
            }

            set
            {
                _TXT285 = value;
                if (Prop285 != null)
                {
                    Prop285.SetValue(Control285, value, null);
                }
            }
        }

        /// <summary>
        /// Element bound to slot 286, held in a static property shared by all instances.
        /// </summary>
        public static object Control286 { get; set; }
        public static PropertyInfo Prop286 { get; set; }

        /// <summary>
        /// Writing TXT286 before binding index 286 only stores the text; CreateDataBinding later
        /// copies it into the control.
        /// </summary>
        public string TXT286
        {
            get
            {
                return _TXT286;
            }

            set
            {
                _TXT286 = value;
                if (Prop286 != null)
                {
                    Prop286.SetValue(Control286, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 287. Store, then under _Lock287 set it on every registered host, each of
        /// which notifies; then this instance notifies.
        /// </summary>
        public string TXT287
        {
            get
            {
                return _TXT287;
            }

            set
            {
                _TXT287 = value;
                if (!_Lock287)
                {
                    _Lock287 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT287 = value;
                    }
                    _Lock287 = false;
                }
                this.NotifyPropertyChange("TXT287");
            }
        }

        /// <summary>
        /// _Lock288 stops the nested sets from running the loop again; without it, the setter would
        /// recurse until the stack overflows.
        /// </summary>
        public string TXT288
        {
            get
            {
                return _TXT288;
            }

            set
            {
                _TXT288 = value;
                if (!_Lock288)
                {
                    _Lock288 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT288 = value;
                    }
                    _Lock288 = false;
                }
                this.NotifyPropertyChange("TXT288");
            }
        }

        /// <summary>
        /// Trace with hosts a and b, setting TXT289 through a: a and b each notify inside the loop,
        /// then a again.
        /// </summary>
        public string TXT289
        {
            get
            {
                return _TXT289;
            }

            set
            {
                _TXT289 = value;
                if (!_Lock289)
                {
                    _Lock289 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT289 = value;
                    }
                    _Lock289 = false;
                }
                this.NotifyPropertyChange("TXT289");
            }
        }

        /// <summary>
        /// A NoList instance that sets TXT290 gives each registered host one event and itself one.
        /// </summary>
        public string TXT290
        {
            get
            {
                return _TXT290;
            }

            set
            {
                _TXT290 = value;
                if (!_Lock290)
                {
                    _Lock290 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT290 = value;
                    }
                    _Lock290 = false;
                }
                this.NotifyPropertyChange("TXT290");
            }
        }

        /// <summary>
        /// If TranslateList is empty, only this instance raises PropertyChanged("TXT291").
        /// </summary>
        public string TXT291
        {
            get
            {
                return _TXT291;
            }

            set
            {
                _TXT291 = value;
                if (!_Lock291)
                {
                    _Lock291 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT291 = value;
                    }
                    _Lock291 = false;
                }
                this.NotifyPropertyChange("TXT291");
            }
        }

        /// <summary>
        /// Because _TXT292 is stored first, every handler reads the new text whichever host it
        /// belongs to.
        /// </summary>
        public string TXT292
        {
            get
            {
                return _TXT292;
            }

            set
            {
                _TXT292 = value;
                if (!_Lock292)
                {
                    _Lock292 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT292 = value;
                    }
                    _Lock292 = false;
                }
                this.NotifyPropertyChange("TXT292");
            }
        }

        /// <summary>
        /// UpdateLanguage writes TXT293 on TranslateList[0] when a row names it, and the loop
        /// spreads it to every host.
        /// </summary>
        public string TXT293
        {
            get
            {
                return _TXT293;
            }

            set
            {
                _TXT293 = value;
                if (!_Lock293)
                {
                    _Lock293 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT293 = value;
                    }
                    _Lock293 = false;
                }
                this.NotifyPropertyChange("TXT293");
            }
        }

        /// <summary>
        /// Index 294 has no binding pair, so CreateDataBinding gives the element one copy and does
        /// not track later values.
        /// </summary>
        public string TXT294
        {
            get
            {
                return _TXT294;
            }

            set
            {
                _TXT294 = value;
                if (!_Lock294)
                {
                    _Lock294 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT294 = value;
                    }
                    _Lock294 = false;
                }
                this.NotifyPropertyChange("TXT294");
            }
        }

        /// <summary>
        /// Shared text for every instance, "TXT295" until a loaded row named TXT295 sets it.
        /// </summary>
        public string TXT295
        {
            get
            {
                return _TXT295;
            }

            set
            {
                _TXT295 = value;
                if (!_Lock295)
                {
                    _Lock295 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT295 = value;
                    }
                    _Lock295 = false;
                }
                this.NotifyPropertyChange("TXT295");
            }
        }

        /// <summary>
        /// The notification uses the property's own name, so bindings on TXT296 refresh.
        /// </summary>
        public string TXT296
        {
            get
            {
                return _TXT296;
            }

            set
            {
                _TXT296 = value;
                if (!_Lock296)
                {
                    _Lock296 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT296 = value;
                    }
                    _Lock296 = false;
                }
                this.NotifyPropertyChange("TXT296");
            }
        }

        /// <summary>
        /// The nested sets store the same value into _TXT297, so the loop does not change the text.
        /// </summary>
        public string TXT297
        {
            get
            {
                return _TXT297;
            }

            set
            {
                _TXT297 = value;
                if (!_Lock297)
                {
                    _Lock297 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT297 = value;
                    }
                    _Lock297 = false;
                }
                this.NotifyPropertyChange("TXT297");
            }
        }

        /// <summary>
        /// _Lock298 is shared by all instances and cleared after the loop, so the next write
        /// broadcasts again.
        /// </summary>
        public string TXT298
        {
            get
            {
                return _TXT298;
            }

            set
            {
                _TXT298 = value;
                if (!_Lock298)
                {
                    _Lock298 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT298 = value;
                    }
                    _Lock298 = false;
                }
                this.NotifyPropertyChange("TXT298");
            }
        }

        /// <summary>
        /// Element bound to slot 299, the first of the control-bound slots 299 to 302.
        /// </summary>
        public static object Control299 { get; set; }
        public static PropertyInfo Prop299 { get; set; }

        /// <summary>
        /// Control-bound slot 299. The text is stored and pushed into Control299 through Prop299
        /// once set; no event is raised.
        /// </summary>
        public string TXT299
        {
            get
            {
                return _TXT299;
            }

            set
            {
                _TXT299 = value;
                if (Prop299 != null)
                {
                    Prop299.SetValue(Control299, value, null);
                }
            }
        }

        /// <summary>
        /// Element bound to slot 300; Control300 is static, so one element at a time.
        /// </summary>
        public static object Control300 { get; set; }
        public static PropertyInfo Prop300 { get; set; }

        /// <summary>
        /// Prop300.SetValue passes a string, so the bound property on Control300 must accept one.
        /// </summary>
        public string TXT300
        {
            get
            {
                return _TXT300;
            }

            set
            {
                _TXT300 = value;
                if (Prop300 != null)
                {
                    Prop300.SetValue(Control300, value, null);
                }
            }
        }

        /// <summary>
        /// Element bound to slot 301, replaced by any later binding with index 301.
        /// </summary>
        public static object Control301 { get; set; }
        public static PropertyInfo Prop301 { get; set; }

        /// <summary>
        /// Example: after CreateDataBinding(label, "Text", 301), setting TXT301 to "Back" makes
        /// label.Text read "Back".
        /// </summary>
        public string TXT301
        {
            get
            {
                return _TXT301;
            }

            set
            {
                _TXT301 = value;
                if (Prop301 != null)
                {
                    Prop301.SetValue(Control301, value, null);
                }
            }
        }

        /// <summary>
        /// Element bound to slot 302, the last of this control-bound run.
        /// </summary>
        public static object Control302 { get; set; }
        public static PropertyInfo Prop302 { get; set; }

        /// <summary>
        /// TXT302 raises no PropertyChanged, so data bindings on it do not refresh; only Control302
        /// gets the text.
        /// </summary>
        public string TXT302
        {
            get
            {
                return _TXT302;
            }

            set
            {
                _TXT302 = value;
                if (Prop302 != null)
                {
                    Prop302.SetValue(Control302, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 303. Under _Lock303 every registered host stores the text and raises
        /// PropertyChanged("TXT303"); this instance notifies last.
        /// </summary>
        public string TXT303
        {
            get
            {
                return _TXT303;
            }

            set
            {
                _TXT303 = value;
                if (!_Lock303)
                {
                    _Lock303 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT303 = value;
                    }
                    _Lock303 = false;
                }
                this.NotifyPropertyChange("TXT303");
            }
        }

        /// <summary>
        /// _Lock304 turns each nested set into store-and-notify; without it, the loop would start
        /// again for every host.
        /// </summary>
        public string TXT304
        {
            get
            {
                return _TXT304;
            }

            set
            {
                _TXT304 = value;
                if (!_Lock304)
                {
                    _Lock304 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT304 = value;
                    }
                    _Lock304 = false;
                }
                this.NotifyPropertyChange("TXT304");
            }
        }

        /// <summary>
        /// Trace with hosts a and b, setting TXT305 through b: both notify inside the loop and b
        /// notifies again after it.
        /// </summary>
        public string TXT305
        {
            get
            {
                return _TXT305;
            }

            set
            {
                _TXT305 = value;
                if (!_Lock305)
                {
                    _Lock305 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT305 = value;
                    }
                    _Lock305 = false;
                }
                this.NotifyPropertyChange("TXT305");
            }
        }

        /// <summary>
        /// Setting TXT306 on an unregistered instance updates all hosts and gives that instance a
        /// single event.
        /// </summary>
        public string TXT306
        {
            get
            {
                return _TXT306;
            }

            set
            {
                _TXT306 = value;
                if (!_Lock306)
                {
                    _Lock306 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT306 = value;
                    }
                    _Lock306 = false;
                }
                this.NotifyPropertyChange("TXT306");
            }
        }

        /// <summary>
        /// An empty TranslateList leaves this instance as the only one notified of TXT307.
        /// </summary>
        public string TXT307
        {
            get
            {
                return _TXT307;
            }

            set
            {
                _TXT307 = value;
                if (!_Lock307)
                {
                    _Lock307 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT307 = value;
                    }
                    _Lock307 = false;
                }
                this.NotifyPropertyChange("TXT307");
            }
        }

        /// <summary>
        /// Handlers read the new TXT308 because the static field is written before the loop.
        /// </summary>
        public string TXT308
        {
            get
            {
                return _TXT308;
            }

            set
            {
                _TXT308 = value;
                if (!_Lock308)
                {
                    _Lock308 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT308 = value;
                    }
                    _Lock308 = false;
                }
                this.NotifyPropertyChange("TXT308");
            }
        }

        /// <summary>
        /// A row named TXT309 reaches this setter through UpdateLanguage, and the loop carries it
        /// to every host.
        /// </summary>
        public string TXT309
        {
            get
            {
                return _TXT309;
            }

            set
            {
                _TXT309 = value;
                if (!_Lock309)
                {
                    _Lock309 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT309 = value;
                    }
                    _Lock309 = false;
                }
                this.NotifyPropertyChange("TXT309");
            }
        }

        /// <summary>
        /// Slot 310 has no Control310 or Prop310, so CreateDataBinding with index 310 copies the
        /// text once.
        /// </summary>
        public string TXT310
        {
            get
            {
                return _TXT310;
            }

            set
            {
                _TXT310 = value;
                if (!_Lock310)
                {
                    _Lock310 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT310 = value;
                    }
                    _Lock310 = false;
                }
                this.NotifyPropertyChange("TXT310");
            }
        }

        /// <summary>
        /// The getter returns the shared text, "TXT311" until a loaded row supplies it.
        /// </summary>
        public string TXT311
        {
            get
            {
                return _TXT311;
            }

            set
            {
                _TXT311 = value;
                if (!_Lock311)
                {
                    _Lock311 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT311 = value;
                    }
                    _Lock311 = false;
                }
                this.NotifyPropertyChange("TXT311");
            }
        }

        /// <summary>
        /// PropertyChanged("TXT312") matches the property name, so bindings on TXT312 refresh.
        /// </summary>
        public string TXT312
        {
            get
            {
                return _TXT312;
            }

            set
            {
                _TXT312 = value;
                if (!_Lock312)
                {
                    _Lock312 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT312 = value;
                    }
                    _Lock312 = false;
                }
                this.NotifyPropertyChange("TXT312");
            }
        }

        /// <summary>
        /// _Lock313 is static and cleared after the loop; the nested sets store the same value into
        /// _TXT313.
        /// </summary>
        public string TXT313
        {
            get
            {
                return _TXT313;
            }

            set
            {
                _TXT313 = value;
                if (!_Lock313)
                {
                    _Lock313 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT313 = value;
                    }
                    _Lock313 = false;
                }
                this.NotifyPropertyChange("TXT313");
            }
        }

        /// <summary>
        /// Element bound to slot 314, the only control-bound slot between broadcast slots 303 and
        /// 327.
        /// </summary>
        public static object Control314 { get; set; }
        public static PropertyInfo Prop314 { get; set; }

        /// <summary>
        /// Control-bound slot 314. The setter stores the text and writes it into Control314 through
        /// Prop314 once set; it raises no event.
        /// </summary>
        public string TXT314
        {
            get
            {
                return _TXT314;
            }

            set
            {
                _TXT314 = value;
                if (Prop314 != null)
                {
                    Prop314.SetValue(Control314, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 315. Store, set on each registered host under _Lock315, then notify for
        /// this instance.
        /// </summary>
        public string TXT315
        {
            get
            {
                return _TXT315;
            }

            set
            {
                _TXT315 = value;
                if (!_Lock315)
                {
                    _Lock315 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT315 = value;
                    }
                    _Lock315 = false;
                }
                this.NotifyPropertyChange("TXT315");
            }
        }

        /// <summary>
        /// _Lock316 is raised before the loop; without it, each host.TXT316 call would loop again
        /// without end.
        /// </summary>
        public string TXT316
        {
            get
            {
                return _TXT316;
            }

            set
            {
                _TXT316 = value;
                if (!_Lock316)
                {
                    _Lock316 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT316 = value;
                    }
                    _Lock316 = false;
                }
                this.NotifyPropertyChange("TXT316");
            }
        }

        /// <summary>
        /// Trace with hosts a and b, setting TXT317 through a: a and b notify in the loop, then a
        /// notifies once more.
        /// </summary>
        public string TXT317
        {
            get
            {
                return _TXT317;
            }

            set
            {
                _TXT317 = value;
                if (!_Lock317)
                {
                    _Lock317 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT317 = value;
                    }
                    _Lock317 = false;
                }
                this.NotifyPropertyChange("TXT317");
            }
        }

        /// <summary>
        /// A NoList instance setting TXT318 notifies each registered host once and itself once.
        /// </summary>
        public string TXT318
        {
            get
            {
                return _TXT318;
            }

            set
            {
                _TXT318 = value;
                if (!_Lock318)
                {
                    _Lock318 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT318 = value;
                    }
                    _Lock318 = false;
                }
                this.NotifyPropertyChange("TXT318");
            }
        }

        /// <summary>
        /// With TranslateList empty, setting TXT319 notifies only this instance.
        /// </summary>
        public string TXT319
        {
            get
            {
                return _TXT319;
            }

            set
            {
                _TXT319 = value;
                if (!_Lock319)
                {
                    _Lock319 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT319 = value;
                    }
                    _Lock319 = false;
                }
                this.NotifyPropertyChange("TXT319");
            }
        }

        /// <summary>
        /// _TXT320 is written before any host is notified, so each handler reads the final text.
        /// </summary>
        public string TXT320
        {
            get
            {
                return _TXT320;
            }

            set
            {
                _TXT320 = value;
                if (!_Lock320)
                {
                    _Lock320 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT320 = value;
                    }
                    _Lock320 = false;
                }
                this.NotifyPropertyChange("TXT320");
            }
        }

        /// <summary>
        /// UpdateLanguage sets TXT321 once, on TranslateList[0], and the loop spreads it to every
        /// host.
        /// </summary>
        public string TXT321
        {
            get
            {
                return _TXT321;
            }

            set
            {
                _TXT321 = value;
                if (!_Lock321)
                {
                    _Lock321 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT321 = value;
                    }
                    _Lock321 = false;
                }
                this.NotifyPropertyChange("TXT321");
            }
        }

        /// <summary>
        /// Index 322 has no binding pair, so an element bound with index 322 gets a single copy.
        /// </summary>
        public string TXT322
        {
            get
            {
                return _TXT322;
            }

            set
            {
                _TXT322 = value;
                if (!_Lock322)
                {
                    _Lock322 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT322 = value;
                    }
                    _Lock322 = false;
                }
                this.NotifyPropertyChange("TXT322");
            }
        }

        /// <summary>
        /// Every instance returns the same TXT323, "TXT323" until a matching row is applied.
        /// </summary>
        public string TXT323
        {
            get
            {
                return _TXT323;
            }

            set
            {
                _TXT323 = value;
                if (!_Lock323)
                {
                    _Lock323 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT323 = value;
                    }
                    _Lock323 = false;
                }
                this.NotifyPropertyChange("TXT323");
            }
        }

        /// <summary>
        /// The event name "TXT324" equals the property name that bindings on this property watch.
        /// </summary>
        public string TXT324
        {
            get
            {
                return _TXT324;
            }

            set
            {
                _TXT324 = value;
                if (!_Lock324)
                {
                    _Lock324 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT324 = value;
                    }
                    _Lock324 = false;
                }
                this.NotifyPropertyChange("TXT324");
            }
        }

        /// <summary>
        /// The same value is stored into _TXT325 once per host, so the loop leaves it unchanged.
        /// </summary>
        public string TXT325
        {
            get
            {
                return _TXT325;
            }

            set
            {
                _TXT325 = value;
                if (!_Lock325)
                {
                    _Lock325 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT325 = value;
                    }
                    _Lock325 = false;
                }
                this.NotifyPropertyChange("TXT325");
            }
        }

        /// <summary>
        /// _Lock326 is one static flag, raised while the loop runs and cleared after it.
        /// </summary>
        public string TXT326
        {
            get
            {
                return _TXT326;
            }

            set
            {
                _TXT326 = value;
                if (!_Lock326)
                {
                    _Lock326 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT326 = value;
                    }
                    _Lock326 = false;
                }
                this.NotifyPropertyChange("TXT326");
            }
        }

        /// <summary>
        /// Broadcast slot 327. Under _Lock327 every registered host stores the text and notifies,
        /// and then this instance notifies.
        /// </summary>
        public string TXT327
        {
            get
            {
                return _TXT327;
            }

            set
            {
                _TXT327 = value;
                if (!_Lock327)
                {
                    _Lock327 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT327 = value;
                    }
                    _Lock327 = false;
                }
                this.NotifyPropertyChange("TXT327");
            }
        }

        /// <summary>
        /// Element bound to slot 328, the last control-bound slot in this class.
        /// </summary>
        public static object Control328 { get; set; }
        public static PropertyInfo Prop328 { get; set; }

        /// <summary>
        /// Control-bound slot 328. Store, then push into Control328's property once Prop328 is set;
        /// no PropertyChanged is raised.
        /// </summary>
        public string TXT328
        {
            get
            {
                return _TXT328;
            }

            set
            {
                _TXT328 = value;
                if (Prop328 != null)
                {
                    Prop328.SetValue(Control328, value, null);
                }
            }
        }

        /// <summary>
        /// Broadcast slot 329. _Lock329 keeps the nested host.TXT329 sets from looping again, which
        /// would otherwise recurse without end.
        /// </summary>
        public string TXT329
        {
            get
            {
                return _TXT329;
            }

            set
            {
                _TXT329 = value;
                if (!_Lock329)
                {
                    _Lock329 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT329 = value;
                    }
                    _Lock329 = false;
                }
                this.NotifyPropertyChange("TXT329");
            }
        }

        /// <summary>
        /// Trace with hosts a and b, setting TXT330 through b: a and b each notify in the loop,
        /// then b notifies again.
        /// </summary>
        public string TXT330
        {
            get
            {
                return _TXT330;
            }

            set
            {
                _TXT330 = value;
                if (!_Lock330)
                {
                    _Lock330 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT330 = value;
                    }
                    _Lock330 = false;
                }
                this.NotifyPropertyChange("TXT330");
            }
        }

        /// <summary>
        /// Setting TXT331 through an unregistered instance updates every host; that instance hears
        /// only its own event.
        /// </summary>
        public string TXT331
        {
            get
            {
                return _TXT331;
            }

            set
            {
                _TXT331 = value;
                if (!_Lock331)
                {
                    _Lock331 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT331 = value;
                    }
                    _Lock331 = false;
                }
                this.NotifyPropertyChange("TXT331");
            }
        }

        /// <summary>
        /// An empty TranslateList means only this instance raises PropertyChanged("TXT332").
        /// </summary>
        public string TXT332
        {
            get
            {
                return _TXT332;
            }

            set
            {
                _TXT332 = value;
                if (!_Lock332)
                {
                    _Lock332 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT332 = value;
                    }
                    _Lock332 = false;
                }
                this.NotifyPropertyChange("TXT332");
            }
        }

        /// <summary>
        /// The field is written before the loop, so every handler reads the new TXT333.
        /// </summary>
        public string TXT333
        {
            get
            {
                return _TXT333;
            }

            set
            {
                _TXT333 = value;
                if (!_Lock333)
                {
                    _Lock333 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT333 = value;
                    }
                    _Lock333 = false;
                }
                this.NotifyPropertyChange("TXT333");
            }
        }

        /// <summary>
        /// A row named TXT334 feeds this setter through UpdateLanguage, and the loop passes it to
        /// every host.
        /// </summary>
        public string TXT334
        {
            get
            {
                return _TXT334;
            }

            set
            {
                _TXT334 = value;
                if (!_Lock334)
                {
                    _Lock334 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT334 = value;
                    }
                    _Lock334 = false;
                }
                this.NotifyPropertyChange("TXT334");
            }
        }

        /// <summary>
        /// Slot 335 has no Control335 or Prop335, so CreateDataBinding with index 335 copies the
        /// text once.
        /// </summary>
        public string TXT335
        {
            get
            {
                return _TXT335;
            }

            set
            {
                _TXT335 = value;
                if (!_Lock335)
                {
                    _Lock335 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT335 = value;
                    }
                    _Lock335 = false;
                }
                this.NotifyPropertyChange("TXT335");
            }
        }

        /// <summary>
        /// Shared getter, returning "TXT336" until a loaded row named TXT336 supplies a text.
        /// </summary>
        public string TXT336
        {
            get
            {
                return _TXT336;
            }

            set
            {
                _TXT336 = value;
                if (!_Lock336)
                {
                    _Lock336 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT336 = value;
                    }
                    _Lock336 = false;
                }
                this.NotifyPropertyChange("TXT336");
            }
        }

        /// <summary>
        /// Last broadcast slot. Under _Lock337 each host stores the text and raises
        /// PropertyChanged("TXT337"), and this instance notifies last.
        /// </summary>
        public string TXT337
        {
            get
            {
                return _TXT337;
            }

            set
            {
                _TXT337 = value;
                if (!_Lock337)
                {
                    _Lock337 = true;
                    foreach (TTranslate host in TranslateList)
                    {
                        host.TXT337 = value;
                    }
                    _Lock337 = false;
                }
                this.NotifyPropertyChange("TXT337");
            }
        }


        /// <summary>
        /// Backing texts are static, one copy for all instances. Each starts as its own property
        /// name, so an unloaded text shows its key, the same default TPropertyValue gives a missing
        /// language cell.
        /// </summary>
        private static string _TXT0 = "TXT0";
        private static string _TXT1 = "TXT1";
        private static string _TXT2 = "TXT2";
        private static string _TXT3 = "TXT3";
        /// <summary>
        /// Start of the backing fields for control-bound slots 4 to 26, whose setters push into
        /// Control4 to Control26 rather than notify.
        /// </summary>
        private static string _TXT4 = "TXT4";
        private static string _TXT5 = "TXT5";
        private static string _TXT6 = "TXT6";
        private static string _TXT7 = "TXT7";
        private static string _TXT8 = "TXT8";
        private static string _TXT9 = "TXT9";
        private static string _TXT10 = "TXT10";
        private static string _TXT11 = "TXT11";
        private static string _TXT12 = "TXT12";
        private static string _TXT13 = "TXT13";
        private static string _TXT14 = "TXT14";
        private static string _TXT15 = "TXT15";
        private static string _TXT16 = "TXT16";
        private static string _TXT17 = "TXT17";
        private static string _TXT18 = "TXT18";
        private static string _TXT19 = "TXT19";
        private static string _TXT20 = "TXT20";
        private static string _TXT21 = "TXT21";
        private static string _TXT22 = "TXT22";
        private static string _TXT23 = "TXT23";
        private static string _TXT24 = "TXT24";
        private static string _TXT25 = "TXT25";
        private static string _TXT26 = "TXT26";
        private static string _TXT27 = "TXT27";
        private static string _TXT28 = "TXT28";
        private static string _TXT29 = "TXT29";
        private static string _TXT30 = "TXT30";
        private static string _TXT31 = "TXT31";
        private static string _TXT32 = "TXT32";
        private static string _TXT33 = "TXT33";
        private static string _TXT34 = "TXT34";
        private static string _TXT35 = "TXT35";
        private static string _TXT36 = "TXT36";
        private static string _TXT37 = "TXT37";
        private static string _TXT38 = "TXT38";
        private static string _TXT39 = "TXT39";
        private static string _TXT40 = "TXT40";
        private static string _TXT41 = "TXT41";
        private static string _TXT42 = "TXT42";
        private static string _TXT43 = "TXT43";
        private static string _TXT44 = "TXT44";
        private static string _TXT45 = "TXT45";
        private static string _TXT46 = "TXT46";
        private static string _TXT47 = "TXT47";
        private static string _TXT48 = "TXT48";
        private static string _TXT49 = "TXT49";
        private static string _TXT50 = "TXT50";
        private static string _TXT51 = "TXT51";
        private static string _TXT52 = "TXT52";
        private static string _TXT53 = "TXT53";
        private static string _TXT54 = "TXT54";
        private static string _TXT55 = "TXT55";
        private static string _TXT56 = "TXT56";
        private static string _TXT57 = "TXT57";
        private static string _TXT58 = "TXT58";
        private static string _TXT59 = "TXT59";
        private static string _TXT60 = "TXT60";
        private static string _TXT61 = "TXT61";
        private static string _TXT62 = "TXT62";
        private static string _TXT63 = "TXT63";
        private static string _TXT64 = "TXT64";
        private static string _TXT65 = "TXT65";
        private static string _TXT66 = "TXT66";
        private static string _TXT67 = "TXT67";
        private static string _TXT68 = "TXT68";
        private static string _TXT69 = "TXT69";
        private static string _TXT70 = "TXT70";
        private static string _TXT71 = "TXT71";
        private static string _TXT72 = "TXT72";
        private static string _TXT73 = "TXT73";
        private static string _TXT74 = "TXT74";
        private static string _TXT75 = "TXT75";
        private static string _TXT76 = "TXT76";
        private static string _TXT77 = "TXT77";
        private static string _TXT78 = "TXT78";
        private static string _TXT79 = "TXT79";
        private static string _TXT80 = "TXT80";
        private static string _TXT81 = "TXT81";
        private static string _TXT82 = "TXT82";
        private static string _TXT83 = "TXT83";
        private static string _TXT84 = "TXT84";
        private static string _TXT85 = "TXT85";
        /// <summary>
        /// Backing field of control-bound slot 86, which sits between broadcast slots 85 and 87.
        /// </summary>
        private static string _TXT86 = "TXT86";
        private static string _TXT87 = "TXT87";
        private static string _TXT88 = "TXT88";
        private static string _TXT89 = "TXT89";
        private static string _TXT90 = "TXT90";
        private static string _TXT91 = "TXT91";
        private static string _TXT92 = "TXT92";
        private static string _TXT93 = "TXT93";
        private static string _TXT94 = "TXT94";
        private static string _TXT95 = "TXT95";
        private static string _TXT96 = "TXT96";
        private static string _TXT97 = "TXT97";
        private static string _TXT98 = "TXT98";
        private static string _TXT99 = "TXT99";
        private static string _TXT100 = "TXT100";
        private static string _TXT101 = "TXT101";
        private static string _TXT102 = "TXT102";
        private static string _TXT103 = "TXT103";
        private static string _TXT104 = "TXT104";
        private static string _TXT105 = "TXT105";
        private static string _TXT106 = "TXT106";
        private static string _TXT107 = "TXT107";
        private static string _TXT108 = "TXT108";
        private static string _TXT109 = "TXT109";
        private static string _TXT110 = "TXT110";
        private static string _TXT111 = "TXT111";
        private static string _TXT112 = "TXT112";
        private static string _TXT113 = "TXT113";
        private static string _TXT114 = "TXT114";
        private static string _TXT115 = "TXT115";
        private static string _TXT116 = "TXT116";
        private static string _TXT117 = "TXT117";
        private static string _TXT118 = "TXT118";
        private static string _TXT119 = "TXT119";
        private static string _TXT120 = "TXT120";
        private static string _TXT121 = "TXT121";
        private static string _TXT122 = "TXT122";
        private static string _TXT123 = "TXT123";
        private static string _TXT124 = "TXT124";
        private static string _TXT125 = "TXT125";
        private static string _TXT126 = "TXT126";
        private static string _TXT127 = "TXT127";
        private static string _TXT128 = "TXT128";
        private static string _TXT129 = "TXT129";
        private static string _TXT130 = "TXT130";
        private static string _TXT131 = "TXT131";
        private static string _TXT132 = "TXT132";
        private static string _TXT133 = "TXT133";
        private static string _TXT134 = "TXT134";
        private static string _TXT135 = "TXT135";
        private static string _TXT136 = "TXT136";
        private static string _TXT137 = "TXT137";
        private static string _TXT138 = "TXT138";
        private static string _TXT139 = "TXT139";
        private static string _TXT140 = "TXT140";
        private static string _TXT141 = "TXT141";
        private static string _TXT142 = "TXT142";
        private static string _TXT143 = "TXT143";
        /// <summary>
        /// Backing fields of control-bound slots 144 and 145; their setters use Control144 and
        /// Control145.
        /// </summary>
        private static string _TXT144 = "TXT144";
        private static string _TXT145 = "TXT145";
        private static string _TXT146 = "TXT146";
        private static string _TXT147 = "TXT147";
        private static string _TXT148 = "TXT148";
        private static string _TXT149 = "TXT149";
        private static string _TXT150 = "TXT150";
        private static string _TXT151 = "TXT151";
        private static string _TXT152 = "TXT152";
        private static string _TXT153 = "TXT153";
        private static string _TXT154 = "TXT154";
        private static string _TXT155 = "TXT155";
        private static string _TXT156 = "TXT156";
        private static string _TXT157 = "TXT157";
        private static string _TXT158 = "TXT158";
        private static string _TXT159 = "TXT159";
        private static string _TXT160 = "TXT160";
        /// <summary>
        /// Start of the backing fields for control-bound slots 161 to 240.
        /// </summary>
        private static string _TXT161 = "TXT161";
        private static string _TXT162 = "TXT162";
        private static string _TXT163 = "TXT163";
        private static string _TXT164 = "TXT164";
        private static string _TXT165 = "TXT165";
        private static string _TXT166 = "TXT166";
        private static string _TXT167 = "TXT167";
        private static string _TXT168 = "TXT168";
        private static string _TXT169 = "TXT169";
        private static string _TXT170 = "TXT170";
        private static string _TXT171 = "TXT171";
        private static string _TXT172 = "TXT172";
        private static string _TXT173 = "TXT173";
        private static string _TXT174 = "TXT174";
        private static string _TXT175 = "TXT175";
        private static string _TXT176 = "TXT176";
        private static string _TXT177 = "TXT177";
        private static string _TXT178 = "TXT178";
        private static string _TXT179 = "TXT179";
        private static string _TXT180 = "TXT180";
        private static string _TXT181 = "TXT181";
        private static string _TXT182 = "TXT182";
        private static string _TXT183 = "TXT183";
        private static string _TXT184 = "TXT184";
        private static string _TXT185 = "TXT185";
        private static string _TXT186 = "TXT186";
        private static string _TXT187 = "TXT187";
        private static string _TXT188 = "TXT188";
        private static string _TXT189 = "TXT189";
        private static string _TXT190 = "TXT190";
        private static string _TXT191 = "TXT191";
        private static string _TXT192 = "TXT192";
        private static string _TXT193 = "TXT193";
        private static string _TXT194 = "TXT194";
        private static string _TXT195 = "TXT195";
        private static string _TXT196 = "TXT196";
        private static string _TXT197 = "TXT197";
        private static string _TXT198 = "TXT198";
        private static string _TXT199 = "TXT199";
        private static string _TXT200 = "TXT200";
        private static string _TXT201 = "TXT201";
        private static string _TXT202 = "TXT202";
        private static string _TXT203 = "TXT203";
        private static string _TXT204 = "TXT204";
        private static string _TXT205 = "TXT205";
        private static string _TXT206 = "TXT206";
        private static string _TXT207 = "TXT207";
        private static string _TXT208 = "TXT208";
        private static string _TXT209 = "TXT209";
        private static string _TXT210 = "TXT210";
        private static string _TXT211 = "TXT211";
        private static string _TXT212 = "TXT212";
        private static string _TXT213 = "TXT213";
        private static string _TXT214 = "TXT214";
        private static string _TXT215 = "TXT215";
        private static string _TXT216 = "TXT216";
        private static string _TXT217 = "TXT217";
        private static string _TXT218 = "TXT218";
        private static string _TXT219 = "TXT219";
        private static string _TXT220 = "TXT220";
        private static string _TXT221 = "TXT221";
        private static string _TXT222 = "TXT222";
        private static string _TXT223 = "TXT223";
        private static string _TXT224 = "TXT224";
        private static string _TXT225 = "TXT225";
        private static string _TXT226 = "TXT226";
        private static string _TXT227 = "TXT227";
        private static string _TXT228 = "TXT228";
        private static string _TXT229 = "TXT229";
        private static string _TXT230 = "TXT230";
        private static string _TXT231 = "TXT231";
        private static string _TXT232 = "TXT232";
        private static string _TXT233 = "TXT233";
        private static string _TXT234 = "TXT234";
        private static string _TXT235 = "TXT235";
        private static string _TXT236 = "TXT236";
        private static string _TXT237 = "TXT237";
        private static string _TXT238 = "TXT238";
        private static string _TXT239 = "TXT239";
        private static string _TXT240 = "TXT240";
        private static string _TXT241 = "TXT241";
        private static string _TXT242 = "TXT242";
        private static string _TXT243 = "TXT243";
        private static string _TXT244 = "TXT244";
        private static string _TXT245 = "TXT245";
        private static string _TXT246 = "TXT246";
        private static string _TXT247 = "TXT247";
        private static string _TXT248 = "TXT248";
        private static string _TXT249 = "TXT249";
        private static string _TXT250 = "TXT250";
        /// <summary>
        /// Besides backing TXT251, this field and the next three are read directly by
        /// UpdateLanguage to set the four tree node texts.
        /// </summary>
        private static string _TXT251 = "TXT251";
        private static string _TXT252 = "TXT252";
        private static string _TXT253 = "TXT253";
        private static string _TXT254 = "TXT254";
        private static string _TXT255 = "TXT255";
        private static string _TXT256 = "TXT256";
        private static string _TXT257 = "TXT257";
        private static string _TXT258 = "TXT258";
        private static string _TXT259 = "TXT259";
        private static string _TXT260 = "TXT260";
        private static string _TXT261 = "TXT261";
        private static string _TXT262 = "TXT262";
        private static string _TXT263 = "TXT263";
        private static string _TXT264 = "TXT264";
        private static string _TXT265 = "TXT265";
        private static string _TXT266 = "TXT266";
        private static string _TXT267 = "TXT267";
        private static string _TXT268 = "TXT268";
        private static string _TXT269 = "TXT269";
        private static string _TXT270 = "TXT270";
        private static string _TXT271 = "TXT271";
        private static string _TXT272 = "TXT272";
        private static string _TXT273 = "TXT273";
        private static string _TXT274 = "TXT274";
        private static string _TXT275 = "TXT275";
        private static string _TXT276 = "TXT276";
        private static string _TXT277 = "TXT277";
        private static string _TXT278 = "TXT278";
        private static string _TXT279 = "TXT279";
        private static string _TXT280 = "TXT280";
        private static string _TXT281 = "TXT281";
        private static string _TXT282 = "TXT282";
        private static string _TXT283 = "TXT283";
        private static string _TXT284 = "TXT284";
        private static string _TXT285 = "TXT285";
        private static string _TXT286 = "TXT286";
        private static string _TXT287 = "TXT287";
        private static string _TXT288 = "TXT288";
        private static string _TXT289 = "TXT289";
        private static string _TXT290 = "TXT290";
        private static string _TXT291 = "TXT291";
        private static string _TXT292 = "TXT292";
        private static string _TXT293 = "TXT293";
        private static string _TXT294 = "TXT294";
        private static string _TXT295 = "TXT295";
        private static string _TXT296 = "TXT296";
        private static string _TXT297 = "TXT297";
        private static string _TXT298 = "TXT298";
        private static string _TXT299 = "TXT299";
        private static string _TXT300 = "TXT300";
        private static string _TXT301 = "TXT301";
        private static string _TXT302 = "TXT302";
        private static string _TXT303 = "TXT303";
        private static string _TXT304 = "TXT304";
        private static string _TXT305 = "TXT305";
        private static string _TXT306 = "TXT306";
        private static string _TXT307 = "TXT307";
        private static string _TXT308 = "TXT308";
        private static string _TXT309 = "TXT309";
        private static string _TXT310 = "TXT310";
        private static string _TXT311 = "TXT311";
        private static string _TXT312 = "TXT312";
        private static string _TXT313 = "TXT313";
        private static string _TXT314 = "TXT314";
        private static string _TXT315 = "TXT315";
        private static string _TXT316 = "TXT316";
        private static string _TXT317 = "TXT317";
        private static string _TXT318 = "TXT318";
        private static string _TXT319 = "TXT319";
        private static string _TXT320 = "TXT320";
        private static string _TXT321 = "TXT321";
        private static string _TXT322 = "TXT322";
        private static string _TXT323 = "TXT323";
        private static string _TXT324 = "TXT324";
        private static string _TXT325 = "TXT325";
        private static string _TXT326 = "TXT326";
        private static string _TXT327 = "TXT327";
        private static string _TXT328 = "TXT328";
        private static string _TXT329 = "TXT329";
        private static string _TXT330 = "TXT330";
        private static string _TXT331 = "TXT331";
        private static string _TXT332 = "TXT332";
        private static string _TXT333 = "TXT333";
        private static string _TXT334 = "TXT334";
        private static string _TXT335 = "TXT335";
        private static string _TXT336 = "TXT336";
        /// <summary>
        /// Last backing field; index 337 is the highest slot that CreateDataBinding or a table row
        /// can name.
        /// </summary>
        private static string _TXT337 = "TXT337";

        /// <summary>
        /// Recursion guards for the broadcast setters. Only broadcast slots have a lock, so the
        /// gaps in this numbering are control-bound slots, starting with 4 to 26.
        /// </summary>
        private static bool _Lock1 = false;
        private static bool _Lock2 = false;
        private static bool _Lock3 = false;

        /// <summary>
        /// Slot 27 is broadcast; the gap before it is control-bound slots 4 to 26, and the gap
        /// after it is slot 28.
        /// </summary>
        private static bool _Lock27 = false;

        /// <summary>
        /// Locks for the continuous broadcast run from 29 to 85.
        /// </summary>
        private static bool _Lock29 = false;
        private static bool _Lock30 = false;
        private static bool _Lock31 = false;
        private static bool _Lock32 = false;
        private static bool _Lock33 = false;
        private static bool _Lock34 = false;
        private static bool _Lock35 = false;
        private static bool _Lock36 = false;
        private static bool _Lock37 = false;
        private static bool _Lock38 = false;
        private static bool _Lock39 = false;
        private static bool _Lock40 = false;
        private static bool _Lock41 = false;
        private static bool _Lock42 = false;
        private static bool _Lock43 = false;
        private static bool _Lock44 = false;
        private static bool _Lock45 = false;
        private static bool _Lock46 = false;
        private static bool _Lock47 = false;
        private static bool _Lock48 = false;
        private static bool _Lock49 = false;
        private static bool _Lock50 = false;
        private static bool _Lock51 = false;
        private static bool _Lock52 = false;
        private static bool _Lock53 = false;
        private static bool _Lock54 = false;
        private static bool _Lock55 = false;
        private static bool _Lock56 = false;
        private static bool _Lock57 = false;
        private static bool _Lock58 = false;
        private static bool _Lock59 = false;
        private static bool _Lock60 = false;
        private static bool _Lock61 = false;
        private static bool _Lock62 = false;
        private static bool _Lock63 = false;
        private static bool _Lock64 = false;
        private static bool _Lock65 = false;
        private static bool _Lock66 = false;
        private static bool _Lock67 = false;
        private static bool _Lock68 = false;
        private static bool _Lock69 = false;
        private static bool _Lock70 = false;
        private static bool _Lock71 = false;
        private static bool _Lock72 = false;
        private static bool _Lock73 = false;
        private static bool _Lock74 = false;
        private static bool _Lock75 = false;
        private static bool _Lock76 = false;
        private static bool _Lock77 = false;
        private static bool _Lock78 = false;
        private static bool _Lock79 = false;
        private static bool _Lock80 = false;
        private static bool _Lock81 = false;
        private static bool _Lock82 = false;
        private static bool _Lock83 = false;
        private static bool _Lock84 = false;
        private static bool _Lock85 = false;

        /// <summary>
        /// Slot 86 is control-bound and so has no lock; this run covers 87 to 94.
        /// </summary>
        private static bool _Lock87 = false;
        private static bool _Lock88 = false;
        private static bool _Lock89 = false;
        private static bool _Lock90 = false;
        private static bool _Lock91 = false;
        private static bool _Lock92 = false;
        private static bool _Lock93 = false;
        private static bool _Lock94 = false;

        /// <summary>
        /// Slot 95 is control-bound; locks resume for broadcast slots 96 to 143.
        /// </summary>
        private static bool _Lock96 = false;
        private static bool _Lock97 = false;
        private static bool _Lock98 = false;
        private static bool _Lock99 = false;
        private static bool _Lock100 = false;
        private static bool _Lock101 = false;
        private static bool _Lock102 = false;
        private static bool _Lock103 = false;
        private static bool _Lock104 = false;
        private static bool _Lock105 = false;
        private static bool _Lock106 = false;
        private static bool _Lock107 = false;
        private static bool _Lock108 = false;
        private static bool _Lock109 = false;
        private static bool _Lock110 = false;
        private static bool _Lock111 = false;
        private static bool _Lock112 = false;
        private static bool _Lock113 = false;
        private static bool _Lock114 = false;
        private static bool _Lock115 = false;
        private static bool _Lock116 = false;
        private static bool _Lock117 = false;
        private static bool _Lock118 = false;
        private static bool _Lock119 = false;
        private static bool _Lock120 = false;
        private static bool _Lock121 = false;
        private static bool _Lock122 = false;
        private static bool _Lock123 = false;
        private static bool _Lock124 = false;
        private static bool _Lock125 = false;
        private static bool _Lock126 = false;
        private static bool _Lock127 = false;
        private static bool _Lock128 = false;
        private static bool _Lock129 = false;
        private static bool _Lock130 = false;
        private static bool _Lock131 = false;
        private static bool _Lock132 = false;
        private static bool _Lock133 = false;
        private static bool _Lock134 = false;
        private static bool _Lock135 = false;
        private static bool _Lock136 = false;
        private static bool _Lock137 = false;
        private static bool _Lock138 = false;
        private static bool _Lock139 = false;
        private static bool _Lock140 = false;
        private static bool _Lock141 = false;
        private static bool _Lock142 = false;
        private static bool _Lock143 = false;

        /// <summary>
        /// Slots 144 and 145 are control-bound; locks resume for 146 to 157.
        /// </summary>
        private static bool _Lock146 = false;
        private static bool _Lock147 = false;
        private static bool _Lock148 = false;
        private static bool _Lock149 = false;
        private static bool _Lock150 = false;
        private static bool _Lock151 = false;
        private static bool _Lock152 = false;
        private static bool _Lock153 = false;
        private static bool _Lock154 = false;
        private static bool _Lock155 = false;
        private static bool _Lock156 = false;
        private static bool _Lock157 = false;

        /// <summary>
        /// The only lock between the control-bound slots 158, 159 and 161 to 240.
        /// </summary>
        private static bool _Lock160 = false;

        /// <summary>
        /// Locks for broadcast slots 241 to 243, just after the long control-bound run.
        /// </summary>
        private static bool _Lock241 = false;
        private static bool _Lock242 = false;
        private static bool _Lock243 = false;

        /// <summary>
        /// Slot 244 is control-bound; locks resume for 245 to 249.
        /// </summary>
        private static bool _Lock245 = false;
        private static bool _Lock246 = false;
        private static bool _Lock247 = false;
        private static bool _Lock248 = false;
        private static bool _Lock249 = false;

        /// <summary>
        /// Slot 250 is control-bound; this run covers 251 to 284, including the four texts
        /// UpdateLanguage copies to the tree nodes.
        /// </summary>
        private static bool _Lock251 = false;
        private static bool _Lock252 = false;
        private static bool _Lock253 = false;
        private static bool _Lock254 = false;
        private static bool _Lock255 = false;
        private static bool _Lock256 = false;
        private static bool _Lock257 = false;
        private static bool _Lock258 = false;
        private static bool _Lock259 = false;
        private static bool _Lock260 = false;
        private static bool _Lock261 = false;
        private static bool _Lock262 = false;
        private static bool _Lock263 = false;
        private static bool _Lock264 = false;
        private static bool _Lock265 = false;
        private static bool _Lock266 = false;
        private static bool _Lock267 = false;
        private static bool _Lock268 = false;
        private static bool _Lock269 = false;
        private static bool _Lock270 = false;
        private static bool _Lock271 = false;
        private static bool _Lock272 = false;
        private static bool _Lock273 = false;
        private static bool _Lock274 = false;
        private static bool _Lock275 = false;
        private static bool _Lock276 = false;
        private static bool _Lock277 = false;
        private static bool _Lock278 = false;
        private static bool _Lock279 = false;
        private static bool _Lock280 = false;
        private static bool _Lock281 = false;
        private static bool _Lock282 = false;
        private static bool _Lock283 = false;
        private static bool _Lock284 = false;

        /// <summary>
        /// Slots 285 and 286 are control-bound; locks resume for 287 to 298.
        /// </summary>
        private static bool _Lock287 = false;
        private static bool _Lock288 = false;
        private static bool _Lock289 = false;
        private static bool _Lock290 = false;
        private static bool _Lock291 = false;
        private static bool _Lock292 = false;
        private static bool _Lock293 = false;
        private static bool _Lock294 = false;
        private static bool _Lock295 = false;
        private static bool _Lock296 = false;
        private static bool _Lock297 = false;
        private static bool _Lock298 = false;

        /// <summary>
        /// Slots 299 to 302 are control-bound; locks resume for 303 to 313.
        /// </summary>
        private static bool _Lock303 = false;
        private static bool _Lock304 = false;
        private static bool _Lock305 = false;
        private static bool _Lock306 = false;
        private static bool _Lock307 = false;
        private static bool _Lock308 = false;
        private static bool _Lock309 = false;
        private static bool _Lock310 = false;
        private static bool _Lock311 = false;
        private static bool _Lock312 = false;
        private static bool _Lock313 = false;

        /// <summary>
        /// Slot 314 is control-bound; locks resume for 315 to 327.
        /// </summary>
        private static bool _Lock315 = false;
        private static bool _Lock316 = false;
        private static bool _Lock317 = false;
        private static bool _Lock318 = false;
        private static bool _Lock319 = false;
        private static bool _Lock320 = false;
        private static bool _Lock321 = false;
        private static bool _Lock322 = false;
        private static bool _Lock323 = false;
        private static bool _Lock324 = false;
        private static bool _Lock325 = false;
        private static bool _Lock326 = false;
        private static bool _Lock327 = false;

        /// <summary>
        /// Slot 328 is control-bound; this last run of locks covers 329 to 337.
        /// </summary>
        private static bool _Lock329 = false;
        private static bool _Lock330 = false;
        private static bool _Lock331 = false;
        private static bool _Lock332 = false;
        private static bool _Lock333 = false;
        private static bool _Lock334 = false;
        private static bool _Lock335 = false;
        private static bool _Lock336 = false;
        private static bool _Lock337 = false;

        
    }
}
