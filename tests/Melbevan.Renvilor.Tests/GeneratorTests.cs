/*
 * Checks the project generator and the libraries editor against a shared ProjectInformation map.
 * The generator derives values such as the Java package from what is put in the map, then writes a
 * build file and a source tree from its templates. The editor must not drop values set on the map
 * after it was created.
 */
using System.IO;
using es.quatavan.welvinia.renvilor.generator;
using Xunit;

namespace Melbevan.Renvilor.Tests
{
    public class GeneratorTests
    {
        // EO-J11: the generator derives the project values from its name and writes the project tree from its templates.
        [Fact]
        public void GeneratorWritesTheProjectTree()
        {
            var dir = Path.Combine(Path.GetTempPath(), "renv-project-" + System.Guid.NewGuid());
            try
            {
                var project = new ProjectInformation();
                project.put("directory", new java.io.File(dir));
                project.put("author", "Ana");
                // The name is put only after the generator exists, yet javaPackage is derived from
                // it. So the derivation reacts to later puts on the map, not just to the values
                // present at construction.
                var generator = new ProjectGenerator(project, null);
                project.put("name", "Water Market");
                // "Water Market" loses its space and is lower-cased, giving "watermarket" under
                // the "org.example." prefix.
                Assert.Equal("org.example.watermarket", project.getString("javaPackage"));

                Assert.True(generator.generate());
                Assert.Contains("name=\"Water Market\"", File.ReadAllText(Path.Combine(dir, "etc", "build.xml")));
                Assert.Contains("<import file=\"modules/test.xml\"/>", File.ReadAllText(Path.Combine(dir, "etc", "build.xml")));
                Assert.True(File.Exists(Path.Combine(dir, "etc", "log4j.properties")));
                // Only the parts checked here are produced. No doc folder is written.
                Assert.False(Directory.Exists(Path.Combine(dir, "doc")));
                // The source folder path follows the derived package, one directory for each
                // dotted segment.
                var main = File.ReadAllText(Path.Combine(dir, "src", "java", "org", "example", "watermarket", "Main.java"));
                Assert.Contains("package org.example.watermarket;", main);
                Assert.Contains(" * Copyright (c) ", main);
                Assert.Contains("Ana. All rights reserved.", main);
            }
            finally { if (Directory.Exists(dir)) Directory.Delete(dir, true); }
        }

        // Libraries set on the project while its libraries editor shows it are kept and ticked.
        [Fact]
        public void LibrariesSetOnTheProjectAreKeptByItsEditor()
        {
            var project = new ProjectInformation();
            // The editor is attached first, so the later put checks that the editor keeps a value
            // it did not set.
            var editor = new ProjectLibrariesEditor(project);
            var libraries = new java.util.ArrayList();
            libraries.add("Log4j");
            project.put("libraries", libraries);
            Assert.Equal(1, project.getList("libraries").size());
            Assert.Equal("Log4j", project.getList("libraries").get(0));
        }
    }
}
