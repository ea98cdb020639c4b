/*
 * Builds a static, per-language lookup of dialogue text from an XML asset named "script" in
 * Resources. LoadScript parses the root "data" element. For each child it takes the Output
 * attribute as the key and the Character attribute as the speaker, then stores "Character:text"
 * under the language of each recognised child element. Children sharing one Output key are merged,
 * joined by "|" in document order. LoadScript has to run before scriptContainer is read, and any
 * parse or lookup failure stops it quietly, keeping whatever was stored up to that point.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml;
using DG.Tweening;

/// <summary>
/// Holds only static state; nothing here needs an instance.
/// </summary>
public class ScriptManager {

    /// <summary>
    /// The outer key is a node's Output value and the inner key a language; each value is one or
    /// more "Character:text" entries separated by "|". Nothing clears it, so calling LoadScript
    /// again appends every line a second time to the keys already present.
    /// </summary>
    public static Dictionary<string, Dictionary<SystemLanguage, string>> scriptContainer = new Dictionary<string, Dictionary<SystemLanguage, string>>();

    /// <summary>
    /// Returns without signalling errors, so callers can only tell whether loading worked by
    /// checking the dictionary afterward.
    /// </summary>
    public static void LoadScript() {
        TextAsset scriptContent = null;
        try {
            // Resources.Load gives null for a missing asset rather than throwing, so that case is
            // not stopped here. It surfaces as an exception on scriptContent.text below and ends
            // the method through the outer catch.
            scriptContent = Resources.Load<TextAsset>("script");
        } catch( Exception ) {
            return;
        }

        XmlDocument document = new XmlDocument();
        // Clearing the resolver keeps the parser from fetching any external DTD or entity the text
        // refers to.
        document.XmlResolver = null;
        try {
            // LoadXml drops insignificant whitespace by default, so ChildNodes below counts
            // elements, comments and similar nodes but not indentation.
            document.LoadXml(scriptContent.text);
            // Indexing by name yields null if the root is not named "data", which makes the next
            // line throw into the outer catch.
            XmlElement scriptList = document["data"];
            // Each child must carry both Output and Character attributes. A node without them,
            // such as an XML comment whose Attributes is null, throws and stops the loop, leaving
            // earlier nodes stored and later ones unread.
            for( int i = 0; i < scriptList.ChildNodes.Count; i ++ ) {
                // Example: a first node with Output="intro", Character="A" and s_en "Hi" stores
                // "A:Hi". A later node with Output="intro", Character="B" and s_en "Yo" comes
                // through here, and the English value becomes "A:Hi|B:Yo".
                if( ScriptManager.scriptContainer.ContainsKey(scriptList.ChildNodes[i].Attributes["Output"].Value) ) {
                    // A language the slot lacks so far starts with this node, with no "|".
                    for( int j = 0; j < scriptList.ChildNodes[i].ChildNodes.Count; j ++ ) {
                        // Only the seven element names tested below are read; any other child
                        // element is skipped. Since the stored text is re-read before each write,
                        // two same-language children in one node are also joined with "|".
                        if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_kr" )
                            ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value][SystemLanguage.Korean] = string.Format("{0}{1}:{2}", ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value].TryGetValue(SystemLanguage.Korean, out string earlier) ? earlier + "|" : "",
                                                                                                                                                             scriptList.ChildNodes[i].Attributes["Character"].Value,
                                                                                                                                                             scriptList.ChildNodes[i].ChildNodes[j].InnerText);
                        else if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_en" )
                            ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value][SystemLanguage.English] = string.Format("{0}{1}:{2}", ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value].TryGetValue(SystemLanguage.English, out string earlier) ? earlier + "|" : "",
                                                                                                                                                             scriptList.ChildNodes[i].Attributes["Character"].Value,
                                                                                                                                                             scriptList.ChildNodes[i].ChildNodes[j].InnerText);
                        else if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_ja" )
                            ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value][SystemLanguage.Japanese] = string.Format("{0}{1}:{2}", ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value].TryGetValue(SystemLanguage.Japanese, out string earlier) ? earlier + "|" : "",
                                                                                                                                                             scriptList.ChildNodes[i].Attributes["Character"].Value,
                                                                                                                                                             scriptList.ChildNodes[i].ChildNodes[j].InnerText); 
                        else if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_de" )
                            ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value][SystemLanguage.German] = string.Format("{0}{1}:{2}", ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value].TryGetValue(SystemLanguage.German, out string earlier) ? earlier + "|" : "",
                                                                                                                                                             scriptList.ChildNodes[i].Attributes["Character"].Value,
                                                                                                                                                             scriptList.ChildNodes[i].ChildNodes[j].InnerText);
                        else if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_fr" )
                            ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value][SystemLanguage.French] = string.Format("{0}{1}:{2}", ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value].TryGetValue(SystemLanguage.French, out string earlier) ? earlier + "|" : "",
                                                                                                                                                             scriptList.ChildNodes[i].Attributes["Character"].Value,
                                                                                                                                                             scriptList.ChildNodes[i].ChildNodes[j].InnerText);
                        else if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_es" )
                            ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value][SystemLanguage.Spanish] = string.Format("{0}{1}:{2}", ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value].TryGetValue(SystemLanguage.Spanish, out string earlier) ? earlier + "|" : "",
                                                                                                                                                             scriptList.ChildNodes[i].Attributes["Character"].Value,
                                                                                                                                                             scriptList.ChildNodes[i].ChildNodes[j].InnerText);
                        else if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_ru" )
                            ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value][SystemLanguage.Russian] = string.Format("{0}{1}:{2}", ScriptManager.scriptContainer[scriptList.ChildNodes[i].Attributes["Output"].Value].TryGetValue(SystemLanguage.Russian, out string earlier) ? earlier + "|" : "",
                                                                                                                                                             scriptList.ChildNodes[i].Attributes["Character"].Value,
                                                                                                                                                             scriptList.ChildNodes[i].ChildNodes[j].InnerText);
                    }
                } else {
                    // A key seen for the first time gets a fresh per-language map filled from this
                    // node alone.
                    Dictionary<SystemLanguage, string> container = new Dictionary<SystemLanguage, string>();
                    for( int j = 0; j < scriptList.ChildNodes[i].ChildNodes.Count; j ++ ) {
                        // Dictionary.Add throws if one node has two children for the same
                        // language. The outer catch then ends loading before this node's map is
                        // stored at the end of the branch.
                        if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_kr" )
                            container.Add(SystemLanguage.Korean, string.Format("{0}:{1}", scriptList.ChildNodes[i].Attributes["Character"].Value,scriptList.ChildNodes[i].ChildNodes[j].InnerText));
                        else if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_en" )
                            container.Add(SystemLanguage.English, string.Format("{0}:{1}", scriptList.ChildNodes[i].Attributes["Character"].Value,scriptList.ChildNodes[i].ChildNodes[j].InnerText));
                        else if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_ja" )
                            container.Add(SystemLanguage.Japanese, string.Format("{0}:{1}", scriptList.ChildNodes[i].Attributes["Character"].Value,scriptList.ChildNodes[i].ChildNodes[j].InnerText));
                        else if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_de" )
                            container.Add(SystemLanguage.German, string.Format("{0}:{1}", scriptList.ChildNodes[i].Attributes["Character"].Value,scriptList.ChildNodes[i].ChildNodes[j].InnerText));
                        else if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_fr" )
                            container.Add(SystemLanguage.French, string.Format("{0}:{1}", scriptList.ChildNodes[i].Attributes["Character"].Value,scriptList.ChildNodes[i].ChildNodes[j].InnerText));
                        else if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_es" )
                            container.Add(SystemLanguage.Spanish, string.Format("{0}:{1}", scriptList.ChildNodes[i].Attributes["Character"].Value,scriptList.ChildNodes[i].ChildNodes[j].InnerText));
                        else if( scriptList.ChildNodes[i].ChildNodes[j].Name == "s_ru" )
                            container.Add(SystemLanguage.Russian, string.Format("{0}:{1}", scriptList.ChildNodes[i].Attributes["Character"].Value,scriptList.ChildNodes[i].ChildNodes[j].InnerText));
                    }
                    // Stored only after every child of the node is read, so a node that fails
                    // partway leaves no entry under its key.
                    ScriptManager.scriptContainer.Add(scriptList.ChildNodes[i].Attributes["Output"].Value, container);
                }
            }
        } catch( Exception ) {}
    }
}
