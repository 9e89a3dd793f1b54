/*
 * Switches the WPF UI language between CN and EN by swapping a XAML resource dictionary, and saves
 * the choice to an XML file. The constructor first reads the saved language and then applies it,
 * which also writes the file back.
 */
using Raldalin.RetailPos.Common;
using System;
using System.IO;
using System.Windows;
using Raldalin.RetailPos.Common.Xml;

namespace Raldalin.RetailPos.Interface
{
    public class LanguageService : ILanguageService
    {
        public LanguageTypes CurrentLanguage { get; set; } = LanguageTypes.CN;

        public LanguageService()
        {
            GetLanguageInfo();
            SetLanguageResource(CurrentLanguage);
        }

        /// <summary>
        /// Toggles the language: CN becomes EN and anything else becomes CN.
        /// </summary>
        public void SetLanguage()
        {
            if (CurrentLanguage == LanguageTypes.CN)
            {
                SetLanguageResource(LanguageTypes.EN);
            }
            else
            {
                SetLanguageResource(LanguageTypes.CN);
            }
        }

        public void GetLanguageInfo()
        {
            // Without the file, CurrentLanguage keeps its CN default.
            if (File.Exists(PathHelper.PathLanguageInfo))
            {
                XmlLanguageInfo config = XmlHelper.LoadFileToModel<XmlLanguageInfo>(PathHelper.PathLanguageInfo);
                CurrentLanguage = config.languageTypes;
            }
        }

        public bool SetLanguageResource(LanguageTypes language)
        {
            ResourceDictionary dictionary = null;
            try
            {
                // The path is built from the enum name, giving \Languages\CN.xaml or
                // \Languages\EN.xaml.
                dictionary = Application.LoadComponent(new Uri(@"\Languages\" + language + ".xaml", UriKind.Relative)) as ResourceDictionary;
                if (dictionary != null)
                {
                    // Removes the last merged dictionary before adding the new one, so the
                    // language dictionary has to stay last in the list or a different dictionary
                    // is removed.
                    if (Application.Current.Resources.MergedDictionaries.Count > 0)
                    {
                        int i = Application.Current.Resources.MergedDictionaries.Count - 1;
                        Application.Current.Resources.MergedDictionaries.RemoveAt(i);
                    }

                    Application.Current.Resources.MergedDictionaries.Add(dictionary);
                }
            }
            catch (Exception ex)
            {
                // On failure the current language and the saved file stay unchanged.
                return false;
            }

            // Also reached when the loaded component is not a ResourceDictionary; the language is
            // then recorded and saved without changing resources.
            CurrentLanguage = language;
            SaveLanguageInfo();
            return true;
        }

        private void SaveLanguageInfo()
        {
            XmlLanguageInfo info = new XmlLanguageInfo();
            info.languageTypes = CurrentLanguage;
            string xml = XmlHelper.ModelToXml(info);
            XmlHelper.SaveXml(xml, PathHelper.PathLanguageInfo);
        }

    }
}
