/*
 * Checks the LANGUAGE text table through reflection over its public fields. SetLang must fill
 * every field for English, French and Spanish, German, Italian and Portuguese must give the
 * English texts, calling SetLang again must replace every field, and the message methods must
 * build their wording per language.
 */
using System.Reflection;
using NUnit.Framework;

namespace Ez_PSP2PS3.Tests
{
    [TestFixture]
    public class LanguageTests
    {
        /// <summary>
        /// Each call builds a fresh LANGUAGE, so compared objects never share state.
        /// </summary>
        private static LANGUAGE In(LANG lang)
        {
            LANGUAGE language = new LANGUAGE();
            language.SetLang(lang);
            return language;
        }

        /// <summary>
        /// Checks every text field of the two objects against each other.
        /// </summary>
        private static void AssertSameTexts(LANGUAGE expected, LANGUAGE actual)
        {
            // GetFields without binding flags returns only public fields, so only those are
            // compared.
            foreach (FieldInfo field in typeof(LANGUAGE).GetFields())
                Assert.AreEqual(field.GetValue(expected), field.GetValue(actual), field.Name);
        }

        [Test]
        public void SetLangFillsEveryFieldInItsLanguage()
        {
            foreach (LANG lang in new LANG[] { LANG.ENG, LANG.FRA, LANG.ESP })
                foreach (FieldInfo field in typeof(LANGUAGE).GetFields())
                    Assert.IsNotNull(field.GetValue(In(lang)), lang + " " + field.Name);

            // Joining the three languages into one string lets a single failure show all three
            // texts.
            Assert.AreEqual("cancel|annuler|cancelar", In(LANG.ENG).cancel + "|" + In(LANG.FRA).cancel + "|" + In(LANG.ESP).cancel);
            Assert.AreEqual("The pictures are created|Les images sont créées|Los cuadros son creados",
                In(LANG.ENG).pictureDone + "|" + In(LANG.FRA).pictureDone + "|" + In(LANG.ESP).pictureDone);
        }

        [Test]
        public void GermanItalianAndPortugueseShowEnglish()
        {
            AssertSameTexts(In(LANG.ENG), In(LANG.DEU));
            AssertSameTexts(In(LANG.ENG), In(LANG.ITA));
            AssertSameTexts(In(LANG.ENG), In(LANG.POR));
            // Checked apart, since AssertSameTexts compares fields only, not what the message
            // methods return.
            Assert.AreEqual(In(LANG.ENG).PkgSucess("A.pkg"), In(LANG.DEU).PkgSucess("A.pkg"));
        }

        [Test]
        public void SwitchingLanguageLeavesNothingOfTheEarlierOne()
        {
            LANG[] langs = { LANG.ENG, LANG.FRA, LANG.ESP };
            foreach (LANG first in langs)
                foreach (LANG second in langs)
                {
                    // The pairs include each language with itself, so setting the same language
                    // twice must also change nothing.
                    LANGUAGE language = In(first);
                    language.SetLang(second);
                    AssertSameTexts(In(second), language);
                }
        }

        [Test]
        public void MessagesTakeEachLanguagesWording()
        {
            Assert.AreEqual("Done!\nPackage created as 'A.pkg'", In(LANG.ENG).PkgSucess("A.pkg"));
            Assert.AreEqual("Terminé!\nLe nom du package est 'A.pkg'", In(LANG.FRA).PkgSucess("A.pkg"));
            Assert.AreEqual("Terminado!\nEl nombre del package (paquete) es 'A.pkg'", In(LANG.ESP).PkgSucess("A.pkg"));
            Assert.AreEqual("Error\nNo puede crear ISO.BIN y MINIS.BIN", In(LANG.ESP).ErrorCreateBins());
        }
    }
}
