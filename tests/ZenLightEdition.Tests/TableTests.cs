/*
 * Checks the cell templates of the settings tables: every key that TableCellDataTemplateSelector
 * finds with FindResource, read from its compiled code, is a key of a dictionary the application
 * merges.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using System.Text;
using Xunit;

namespace ZenLightEdition.Tests
{
    public class TableTests
    {
        /// <summary>
        /// The string loaded (ldstr) right before each call (callvirt) of FindResource in
        /// SelectTemplate's code.
        /// </summary>
        private static List<string> KeysTheSelectorFinds()
        {
            List<string> keys = new List<string>();
            using (PEReader pe = new PEReader(File.OpenRead(BuiltProgram.Assembly.Location)))
            {
                MetadataReader reader = pe.GetMetadataReader();
                TypeDefinition type = reader.TypeDefinitions.Select(reader.GetTypeDefinition)
                    .Single(t => reader.GetString(t.Name) == "TableCellDataTemplateSelector");
                MethodDefinition method = type.GetMethods().Select(reader.GetMethodDefinition)
                    .Single(m => reader.GetString(m.Name) == "SelectTemplate");
                byte[] il = pe.GetMethodBody(method.RelativeVirtualAddress).GetILBytes();
                for (int i = 0; i + 10 <= il.Length; i++)
                {
                    if (il[i] != 0x72 || il[i + 4] != 0x70 || il[i + 5] != 0x6F || il[i + 9] != 0x0A) { continue; }
                    MemberReference call = reader.GetMemberReference(MetadataTokens.MemberReferenceHandle(BitConverter.ToInt32(il, i + 6) & 0xFFFFFF));
                    if (reader.GetString(call.Name) == "FindResource")
                    {
                        keys.Add(reader.GetUserString(MetadataTokens.UserStringHandle(BitConverter.ToInt32(il, i + 1) & 0xFFFFFF)));
                    }
                }
            }
            return keys;
        }

        [Fact]
        public void EveryCellTemplateTheSelectorFindsIsDefinedInTheMergedDictionaries()
        {
            // The dictionaries AimApplication.Initialize merges into the application's resources.
            byte[][] dictionaries = new[] { "src/resources/themes/obbeviktheme.baml", "src/controls/sharedresources.baml", "src/aim/sharedresources.baml" }
                .Select(BuiltProgram.Baml).ToArray();
            List<string> keys = KeysTheSelectorFinds();

            Assert.Equal(14, keys.Count);
            // A key is stored as a string with its length in the byte before it.
            List<string> missing = keys.Where(key => !dictionaries.Any(baml =>
                baml.AsSpan().IndexOf(new[] { (byte)key.Length }.Concat(Encoding.UTF8.GetBytes(key)).ToArray()) >= 0)).ToList();
            Assert.True(missing.Count == 0, "Cell templates not defined: " + string.Join(", ", missing));
        }
    }
}
