/*
 * Exercises the static helpers of Galrovik.Helpers, one group per test: value conversion with null
 * and default handling, date bounds and range parsing, Portuguese singular forms and Soundex
 * matching, reflection over dotted property paths, list and queryable extensions, and file search
 * and move. Each test builds its own inputs, so the tests share no state. The file test works in a
 * temporary folder with a unique name and deletes it at its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Galrovik.Example;
using Galrovik.Helpers;
using Xunit;

namespace Galrovik.Tests
{
    public class HelperTests
    {
        [Fact]
        public void ConvertHelper_NullsDefaultsAndConversions()
        {
            // DBNull and the empty string both fall back to the supplied default, and null with no
            // default gives null. A single space is not treated as empty: it is parsed and throws
            // FormatException.
            Assert.Equal(7, ConvertHelper.ToInt(DBNull.Value, 7));
            Assert.Equal(7, ConvertHelper.ToInt("", 7));
            Assert.Null(ConvertHelper.ToInt(null));
            Assert.Equal(42, ConvertHelper.ToInt("42"));
            Assert.Throws<FormatException>(() => ConvertHelper.ToInt(" ", 7));
            // ToString also maps empty text to the default, and DBNull with no default becomes
            // string.Empty rather than null. ToDecimal handles empty text differently from ToInt:
            // it throws instead of returning a value.
            Assert.Equal("padrão", ConvertHelper.ToString("", "padrão"));
            Assert.Equal(string.Empty, ConvertHelper.ToString(DBNull.Value));
            Assert.Null(ConvertHelper.ToDecimal(null));
            Assert.Throws<FormatException>(() => ConvertHelper.ToDecimal(""));
            // ToBoolean returns a nullable: null takes the default, and 0 converts to false.
            Assert.True(ConvertHelper.ToBoolean(null, true));
            Assert.False(ConvertHelper.ToBoolean(0).Value);
            Assert.Equal("A", ConvertHelper.EnumValueAsString((DayOfWeek)65));
            // IsInteger accepts digits only, so a string with a decimal point is rejected.
            Assert.True(ConvertHelper.IsInteger("12") && !ConvertHelper.IsInteger("1.5"));
        }

        [Fact]
        public void DateTimeHelper_DayBoundsValidationAndRanges()
        {
            // An afternoon time on a day in a leap-year February. AddFirstHour drops the time, and
            // GetFirstDay gives midnight of the month's first day. GetLastDay gives the last
            // second of the month's last day, which is the 29th because the year is a leap year.
            var dia = new DateTime(2024, 2, 10, 13, 45, 0);
            Assert.Equal(new DateTime(2024, 2, 10), dia.AddFirstHour());
            Assert.Equal(new DateTime(2024, 2, 29, 23, 59, 59), dia.GetLastDay());
            Assert.Equal(new DateTime(2024, 2, 1), dia.GetFirstDay());
            Assert.True(DateTimeHelper.ValidateDate(2024, 2, 29));
            Assert.False(DateTimeHelper.ValidateDate(2023, 2, 29));
            // FormatTime does not wrap at a day: 90000 seconds is 25 hours, shown as 25:00:00.
            Assert.Equal("25:00:00", DateTimeHelper.FormatTime(90000));
            // Depends on the clock: a value taken now reads as today in the natural form.
            Assert.Equal("Hoje", DateTime.Now.ToNaturalDateString());
            Assert.EndsWith("às 15:30", new DateTime(2024, 3, 1, 15, 30, 0).ToNaturalDateTimeString());
            Assert.Equal(string.Empty, ((DateTime?)null).ToShortDateTimeString());

            DateTime? inicio, fim;
            // An empty start becomes MinDate, and an end date is stretched to 23:59:59 of its day.
            // Slashes are accepted as date separators. The hyphen is the default range separator,
            // as the last call shows by passing a different one.
            DateTimeHelper.GetDateRangeFromString(" - 2024-03-31", out inicio, out fim);
            Assert.Equal(DateTimeHelper.MinDate, inicio);
            Assert.Equal(new DateTime(2024, 3, 31, 23, 59, 59), fim);
            DateTimeHelper.GetDateRangeFromString("2024/03/10-2024/03/15", out inicio, out fim);
            Assert.Equal((new DateTime(2024, 3, 10), new DateTime(2024, 3, 15, 23, 59, 59)), (inicio.Value, fim.Value));
            // With a separator that does not occur in the text, the start is left null.
            DateTimeHelper.GetDateRangeFromString("2024-03-31", out inicio, out fim, "|");
            Assert.Null(inicio);
        }

        [Fact]
        public void StringExtension_SingularSoundexAndSimilarity()
        {
            // ToSingular removes plural endings ("Flores" to "Flor", "vacas" to "vaca") and leaves
            // a singular word unchanged.
            Assert.Equal("Flor", "Flores".ToSingular());
            Assert.Equal("vaca", "vacas".ToSingular());
            Assert.Equal("leite", "leite".ToSingular());
            Assert.Equal("abc", "abcdef".Truncate(3));
            // Truncate passes null through, while RemoveSpecialChars turns null into an empty
            // string.
            Assert.Null(((string)null).Truncate(3));
            Assert.Equal("", ((string)null).RemoveSpecialChars());

            // Souza and Sousa get the same Soundex code, so spelling variants match.
            Assert.Equal("Souza".Soundex(), "Sousa".Soundex());
            Assert.NotEqual("Souza".Soundex(), "Maria".Soundex());
            // IsSimilar finds a misspelt lower-case word among the words of the phrase.
            Assert.True("Fazenda Boa Vista".IsSimilar("fasenda"));
            Assert.False("Fazenda Boa Vista".IsSimilar("pastagem"));
            // Relevance is a percentage of the query words matched: both words of "boa vista"
            // match, giving 100, and one of the two words of "vistas pastagem" matches, giving 50.
            Assert.Equal(100.0, "Fazenda Boa Vista".SoundexContains("boa vista").Relevance);
            Assert.Equal(50.0, "Fazenda Boa Vista".SoundexContains("vistas pastagem").Relevance);
        }

        [Fact]
        public void ReflectionHelper_ReadsAndWritesPropertyPaths()
        {
            // SetFullPropertyValue walks the dotted path and creates the missing Categoria on the
            // way, as the read after it shows.
            var produto = new Produto { Nome = "Queijo" };
            ReflectionHelper.SetFullPropertyValue(produto, "Categoria.Nome", "Laticínios");
            Assert.Equal("Laticínios", produto.Categoria.Nome);
            Assert.Equal("Laticínios", ReflectionHelper.GetFullPropertyValueFor(produto, p => p.Categoria.Nome));
            Assert.Equal("Categoria.Nome", ReflectionHelper.GetFullPropertyName<Produto, string>(p => p.Categoria.Nome));
            // Reading through a null Categoria returns the supplied default instead of throwing.
            Assert.Equal("nenhum", ReflectionHelper.GetFullPropertyValue(new Produto(), "Categoria.Nome", "nenhum"));
            Assert.Equal(typeof(string), ReflectionHelper.GetFullPropertyType(typeof(Produto), "Categoria.Nome"));
            Assert.True(ReflectionHelper.IsNullOrEmpty(new Produto { Nome = "" }, p => p.Nome));
            // An unknown property name throws a plain Exception; Assert.Throws requires exactly
            // that type, not a subclass.
            Assert.Throws<Exception>(() => ReflectionHelper.GetPropertyValue(produto, "Peso"));
            Assert.IsType<Produto>(ReflectionHelper.Create(typeof(Produto)));
        }

        [Fact]
        public void ListExtensions_RemoveAddAndSort()
        {
            IList<int> numeros = new List<int> { 1, 2, 3, 4, 5, 6 };
            // RemoveWhere and AddRange work on an IList<int>. AddRange appends in the order given,
            // so 8 comes before 7.
            numeros.RemoveWhere(n => n % 2 == 0);
            numeros.AddRange(new[] { 8, 7 });
            Assert.Equal(new[] { 1, 3, 5, 8, 7 }, numeros);
            // Of equal items, the one the predicate matches is removed: here the later repeats.
            var vistos = new HashSet<int>();
            numeros.AddRange(new[] { 1, 3 });
            // HashSet.Add returns false for a value already seen, so the predicate is true only
            // for second occurrences.
            numeros.RemoveWhere(n => !vistos.Add(n));
            Assert.Equal(new[] { 1, 3, 5, 8, 7 }, numeros);

            // Sort takes the property name as a string and a flag that is true for ascending
            // order.
            var produtos = new[] { new Produto { Nome = "b" }, new Produto { Nome = "c" }, new Produto { Nome = "a" } }.AsQueryable();
            Assert.Equal("abc", string.Concat(produtos.Sort("Nome", true).Select(p => p.Nome)));
            Assert.Equal("cba", string.Concat(produtos.Sort("Nome", false).Select(p => p.Nome)));
        }

        [Fact]
        public void IOHelper_FindsByExtensionAndMovesFiles()
        {
            // A folder named by a new GUID keeps runs apart. The subfolder holds a third .fdb file
            // so the two search options give different counts.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var sub = Directory.CreateDirectory(Path.Combine(dir, "sub")).FullName;
            foreach (var name in new[] { "a.fdb", "b.fdb", "c.htm", "d.html" })
                File.WriteAllText(Path.Combine(dir, name), "");
            File.WriteAllText(Path.Combine(sub, "e.fdb"), "");

            // The extension is accepted with or without its dot. Searching for "htm" returns c.htm
            // but not d.html, so the whole extension must match.
            Assert.Equal(new[] { "a.fdb", "b.fdb" }, IOHelper.GetFilesByExtension(dir, SearchOption.TopDirectoryOnly, "fdb").Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(3, IOHelper.GetFilesByExtension(dir, SearchOption.AllDirectories, ".fdb").Length);
            Assert.Equal(new[] { "c.htm" }, IOHelper.GetFilesByExtension(dir, SearchOption.TopDirectoryOnly, "htm").Select(Path.GetFileName));

            // MoveFileToFolder keeps the file's name in the target folder.
            IOHelper.MoveFileToFolder(Path.Combine(dir, "a.fdb"), sub);
            Assert.True(File.Exists(Path.Combine(sub, "a.fdb")));
            Directory.Delete(dir, true);
        }
    }
}
