// Build helper, not part of the product. Two commands, run from the checkout's root:
//
//   dotnet run --project tools/BuildLists -- dups DUPLICATES.TSV
//       For every class that one assembly declares in more than one file, keeps the copy the
//       table names (else the copy with the most members) and writes the others into the
//       project's Duplicates.props. A file that also holds a class that builds only from it
//       keeps its place; its second copy is put between "#if DUPLICATE_COPY" lines.
//
//   dotnet run --project tools/BuildLists -- lists [Project ...]
//       Compiles each project (in the solution's build order) with all its files, drops the
//       files that have errors until the rest compiles, and writes those files into the
//       project's NotYetCompiling.props. Without names it does every project.
//
//   dotnet run --project tools/BuildLists -- errors Project
//       Prints every error of one compile of the project with all its files (the gaps), writes nothing.
using System.Diagnostics;
using System.Text;
using System.Text.Json;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

/// <summary>
/// Generates MSBuild .props lists for every project under the projects folder, working from a
/// checkout root that all paths resolve against. Each command first asks msbuild for a project's
/// Compile items, references and properties. It then parses or compiles those files with Roslyn and
/// writes the outcome as Compile Remove lines or EmbeddedResource lines beside the csproj. Projects
/// are handled in reference order: the lists command emits each assembly to its TargetPath before a
/// project that references it is queried, because the query does not build project references. The
/// dups command may also rewrite shared source files in place, adding #if DUPLICATE_COPY blocks.
/// </summary>
static class Program
{
    /// <summary>
    /// Taken once at start, so the tool must be launched from the checkout root; the projects and
    /// stubs folders and the TSV's file columns all resolve against it.
    /// </summary>
    static string Root = Directory.GetCurrentDirectory();

    static int Main(string[] args)
    {
        if (args.Length == 0) { Console.Error.WriteLine("usage: dups TSV | lists [Project...]"); return 2; }
        // The second argument is the path of the table; the dups command takes no project filter.
        if (args[0] == "dups") return Dups(args[1]);
        if (args[0] == "lists") return Lists(args.Skip(1).ToHashSet());
        // The errors command shares the lists code path but only prints diagnostics of the first
        // compile round.
        if (args[0] == "errors") return Lists(args.Skip(1).ToHashSet(), errorsOnly: true);
        return 2;
    }

    // ---- projects ---------------------------------------------------------------------------

    static List<string> ProjectsInOrder()
    {
        // Only a folder holding a csproj with the folder's own name counts as a project.
        var projects = Directory.GetDirectories(Path.Combine(Root, "projects"))
            .Select(d => Path.Combine(d, Path.GetFileName(d) + ".csproj")).Where(File.Exists).ToList();
        var refs = projects.ToDictionary(p => p, p => ProjectRefs(p));
        var order = new List<string>();
        var seen = new HashSet<string>();
        // Depth-first post-order: a project is added only after everything it references. For
        // example, if A references B and B references C, the order is C, B, A. Marking a project
        // seen before recursing also stops a reference cycle from looping.
        void Visit(string p)
        {
            if (!seen.Add(p)) return;
            // References that point outside the projects folder, such as stub projects, are not
            // ordered here.
            foreach (var r in refs[p]) if (refs.ContainsKey(r)) Visit(r);
            order.Add(p);
        }
        // Sorting the roots keeps the order, and so the console output, the same from run to run.
        foreach (var p in projects.OrderBy(p => p)) Visit(p);
        return order;
    }

    static List<string> ProjectRefs(string csproj)
    {
        var doc = System.Xml.Linq.XDocument.Load(csproj);
        // Include paths are made absolute against the csproj folder and normalised, so they equal
        // the keys of the refs map built from Directory.GetDirectories.
        return doc.Descendants("ProjectReference")
            .Select(e => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(csproj), e.Attribute("Include").Value.Replace('\\', '/'))))
            .ToList();
    }

    static JsonElement Query(string csproj, string extra)
    {
        // With -getItem/-getProperty msbuild prints one JSON object instead of building. The
        // ResolveAssemblyReferences target fills ReferencePath, while BuildProjectReferences=false
        // means referenced projects are not built; their outputs must already exist.
        var psi = new ProcessStartInfo("dotnet",
            $"msbuild \"{csproj}\" -nologo -t:ResolveAssemblyReferences -p:BuildProjectReferences=false {extra} " +
            "-getItem:Compile -getItem:ReferencePath -getProperty:TargetPath -getProperty:DefineConstants " +
            "-getProperty:OutputType -getProperty:AssemblyName -getProperty:LangVersion")
        { RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Root };
        using var p = Process.Start(psi);
        // Standard output is read to the end before waiting, so a large JSON reply cannot fill the
        // pipe and block the child.
        var text = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        if (p.ExitCode != 0) throw new Exception($"msbuild query failed for {csproj}:\n{text}");
        return JsonDocument.Parse(text).RootElement;
    }

    /// <summary>
    /// A project with no items of the asked type yields an empty list instead of a missing-key
    /// error.
    /// </summary>
    static List<string> Items(JsonElement q, string name) =>
        q.GetProperty("Items").TryGetProperty(name, out var a)
            ? a.EnumerateArray().Select(i => i.GetProperty("FullPath").GetString()).ToList()
            : new List<string>();

    static string Prop(JsonElement q, string name) => q.GetProperty("Properties").GetProperty(name).GetString();

    static string Rel(string from, string path) => Path.GetRelativePath(from, path);

    // ---- dups -------------------------------------------------------------------------------

    record Decl(string Type, string File, bool Partial, int Members, BaseTypeDeclarationSyntax Node);

    /// <summary>
    /// Descent stops at compilation units and namespaces, so only top-level types are yielded and
    /// nested types count as members of their parent.
    /// </summary>
    static IEnumerable<Decl> TopLevelTypes(string file, SyntaxTree tree)
    {
        foreach (var node in tree.GetRoot().DescendantNodes(n => n is CompilationUnitSyntax || n is BaseNamespaceDeclarationSyntax))
        {
            if (node is not BaseTypeDeclarationSyntax bt) continue;
            // Ancestors runs innermost first, hence the Reverse. For example, class C<T,U> inside
            // namespace A { namespace B } becomes "A.B.C`2".
            var ns = string.Join(".", node.Ancestors().OfType<BaseNamespaceDeclarationSyntax>().Reverse().Select(n => n.Name.ToString()));
            var arity = bt is TypeDeclarationSyntax td && td.TypeParameterList != null ? "`" + td.TypeParameterList.Parameters.Count : "";
            var name = (ns.Length > 0 ? ns + "." : "") + bt.Identifier.Text + arity;
            // A BaseTypeDeclarationSyntax is either a class-like TypeDeclarationSyntax or an enum,
            // so the cast covers the remaining case.
            var members = bt is TypeDeclarationSyntax tds ? tds.Members.Count : ((EnumDeclarationSyntax)bt).Members.Count;
            yield return new Decl(name, file, bt.Modifiers.Any(m => m.IsKind(SyntaxKind.PartialKeyword)), members, bt);
        }
    }

    static int Dups(string tsv)
    {
        // assembly|type -> accepted files (chosen copy plus complementary partial pieces)
        var table = new Dictionary<string, HashSet<string>>();
        // The first row is a header. Column 0 is the assembly, column 1 the type without arity,
        // and columns 6 and 9 hold semicolon-separated file paths relative to the root. A later
        // row for the same key replaces an earlier one.
        foreach (var line in File.ReadLines(tsv).Skip(1))
        {
            var c = line.Split('\t');
            var files = (c[6] + ";" + c[9]).Split(';', StringSplitOptions.RemoveEmptyEntries).Select(f => Path.GetFullPath(Path.Combine(Root, f)));
            table[c[0] + "|" + c[1]] = files.ToHashSet();
        }
        foreach (var csproj in ProjectsInOrder())
        {
            var dir = Path.GetDirectoryName(csproj);
            var asm = Path.GetFileNameWithoutExtension(csproj);
            // The props file is emptied before the query runs.
            File.WriteAllText(Path.Combine(dir, "Duplicates.props"), "<Project>\n</Project>\n");
            var q = Query(csproj, "-p:BuildListsAll=true");
            // Files inside the project's own folder are never candidates; only files it pulls in
            // from outside are compared.
            var files = Items(q, "Compile").Where(f => !f.StartsWith(dir + "/")).ToList();
            var decls = new List<Decl>();
            foreach (var f in files)
                decls.AddRange(TopLevelTypes(f, CSharpSyntaxTree.ParseText(File.ReadAllText(f), path: f)));
            var accepted = new Dictionary<string, HashSet<string>>();
            foreach (var g in decls.GroupBy(d => d.Type))
            {
                var byFile = g.Select(d => d.File).Distinct().ToList();
                // A type whose declarations all sit in one file, partial pieces included, is not a
                // duplicate.
                if (byFile.Count < 2) continue;
                // The table wins only if it names at least one of this group's files; otherwise
                // the member-count rule below decides.
                if (table.TryGetValue(asm + "|" + g.Key.Split('`')[0], out var chosen) && byFile.Any(chosen.Contains))
                {
                    accepted[g.Key] = chosen;
                    continue;
                }
                // One copy = the pieces in one numbered folder. All partial pieces in one folder are one copy.
                var copies = g.GroupBy(d => Rel(Root, d.File).Split('/')[0]).ToList();
                // Partial pieces spread across one folder form a single ordinary partial type, so
                // nothing is dropped.
                if (copies.Count == 1 && g.All(d => d.Partial)) continue;
                // The copy with the most members in all its pieces wins. On a tie, a folder whose
                // name lacks "_ReportResult" is preferred; further ties keep msbuild's file order.
                // For example, 12 members in one folder beat 7 in another.
                var best = copies.OrderByDescending(c => c.Sum(d => d.Members))
                                 .ThenBy(c => c.Key.Contains("_ReportResult") ? 1 : 0).First();
                // A fully partial copy keeps all its files; otherwise only its single largest
                // declaration's file is kept.
                var keep = best.All(d => d.Partial) ? best.Select(d => d.File).ToHashSet()
                         : new HashSet<string> { best.OrderByDescending(d => d.Members).First().File };
                accepted[g.Key] = keep;
            }
            var removed = new StringBuilder();
            int wrapped = 0;
            foreach (var fg in decls.GroupBy(d => d.File).OrderBy(g => g.Key))
            {
                // A declaration is dropped when its type has an accepted set and this file is not
                // in it.
                var dropped = fg.Where(d => accepted.TryGetValue(d.Type, out var a) && !a.Contains(d.File)).ToList();
                if (dropped.Count == 0) continue;
                string Where(Decl d) => string.Join(", ", accepted[d.Type].Select(f => Rel(Root, f)).OrderBy(f => f));
                // If every top-level type in the file is dropped, the whole file leaves the
                // compile with a comment naming where each type builds. Distinct collapses
                // repeated lines from several partial pieces.
                if (dropped.Count == fg.Count())
                {
                    var names = string.Join("; ", dropped.Select(d => $"{d.Type.Split('`')[0]} builds from {Where(d)}").Distinct());
                    removed.Append($"    <!-- {Esc(names)} -->\n    <Compile Remove=\"{Rel(dir, fg.Key)}\" />\n");
                }
                else
                {
                    // Mixed file: keep it, and put its second copies out of the compile in place.
                    var text = File.ReadAllText(fg.Key);
                    // Wrapping runs from the last declaration backwards, so text inserted for one
                    // declaration never shifts the spans of those still to be wrapped.
                    foreach (var d in dropped.OrderByDescending(d => d.Node.FullSpan.Start))
                    {
                        // Skips a type whose marker line already stands in the file.
                        if (text.Contains("#if DUPLICATE_COPY // " + d.Type.Split('`')[0].Split('.').Last() + " ")) continue;
                        var start = d.Node.GetFirstToken().SpanStart; // after leading comments
                        // Backs up to the start of the declaration's line, so the #if begins on
                        // its own line and the indentation stays inside the block.
                        start = text.LastIndexOf('\n', Math.Max(0, start - 1)) + 1;
                        var end = d.Node.Span.End;
                        var eol = text.IndexOf('\n', end);
                        // The block ends after the newline of the closing line; at end of file, a
                        // newline is added before #endif.
                        end = eol < 0 ? text.Length : eol + 1;
                        var note = $"#if DUPLICATE_COPY // {d.Type.Split('`')[0].Split('.').Last()} builds from {Where(d)}\n";
                        text = text.Substring(0, start) + note + text.Substring(start, end - start) + (eol < 0 ? "\n" : "") + "#endif\n" + text.Substring(end);
                        wrapped++;
                    }
                    File.WriteAllText(fg.Key, text);
                }
            }
            File.WriteAllText(Path.Combine(dir, "Duplicates.props"),
                "<Project>\n  <!-- Second copies of classes that stand more than once in this assembly: each line names the copy that builds. -->\n" +
                "  <ItemGroup>\n" + removed + "  </ItemGroup>\n</Project>\n");
            // Each removed file contributes exactly one "<Compile", so the split count is the
            // number of files taken out.
            Console.WriteLine($"{asm}: {removed.ToString().Split("<Compile").Length - 1} files out, {wrapped} copies wrapped");
        }
        return 0;
    }

    /// <summary>
    /// XML comments may not contain "--". The ampersand is escaped before the angle brackets, so
    /// the "&amp;" of "&amp;lt;" is not escaped twice.
    /// </summary>
    static string Esc(string s) => s.Replace("--", "- -").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

    // ---- lists ------------------------------------------------------------------------------

    static int Lists(HashSet<string> only, bool errorsOnly = false)
    {
        // The stand-ins are compiled as they are; the projects' lists need their DLLs. (A stand-in
        // that itself uses a project, such as the server stand-in, may fail here; none of the
        // projects uses it.)
        foreach (var stub in errorsOnly ? Array.Empty<string>() : Directory.GetFiles(Path.Combine(Root, "stubs"), "*.csproj", SearchOption.AllDirectories))
        {
            // A stub that fails to build is only reported; projects referencing it then see the
            // reference as missing.
            using var b = Process.Start(new ProcessStartInfo("dotnet", $"build \"{stub}\" -nologo -v q -clp:ErrorsOnly") { WorkingDirectory = Root });
            b.WaitForExit();
            if (b.ExitCode != 0) Console.WriteLine("  stand-in does not build yet: " + stub);
        }
        foreach (var csproj in ProjectsInOrder())
        {
            var dir = Path.GetDirectoryName(csproj);
            var asm = Path.GetFileNameWithoutExtension(csproj);
            // The filter matches the csproj file name, not the AssemblyName property.
            if (only.Count > 0 && !only.Contains(asm)) continue;
            var sw = Stopwatch.StartNew();
            var q = Query(csproj, "-p:BuildListsAll=true");
            var files = Items(q, "Compile");
            var refPaths = Items(q, "ReferencePath");
            // Missing references are reported and left out, so the files that need them fail and
            // drop out below.
            foreach (var r in refPaths.Where(r => !File.Exists(r))) Console.WriteLine($"  {asm}: reference not built: {r}");
            var refs = refPaths.Where(File.Exists).Select(r => (MetadataReference)MetadataReference.CreateFromFile(r)).ToList();
            // Any output type ending in Exe is compiled as a windowed application, so an entry
            // point is required.
            var exe = Prop(q, "OutputType").EndsWith("Exe", StringComparison.OrdinalIgnoreCase);
            // DefineConstants become preprocessor symbols, so #if blocks are parsed as in the real
            // build.
            var parse = new CSharpParseOptions(LanguageVersion.Preview, preprocessorSymbols: Prop(q, "DefineConstants").Split(';', StringSplitOptions.RemoveEmptyEntries));
            var trees = files.Select(f => CSharpSyntaxTree.ParseText(File.ReadAllText(f), parse, f)).ToList();
            var options = new CSharpCompilationOptions(exe ? OutputKind.WindowsApplication : OutputKind.DynamicallyLinkedLibrary,
                allowUnsafe: true, nullableContextOptions: NullableContextOptions.Disable, concurrentBuild: true);
            var outList = new SortedDictionary<string, string>();
            CSharpCompilation comp;
            int round = 0;
            // Each round removes every file that has an error in it, then recompiles. Removing a
            // file can break files that used its types, so that takes more rounds. For example,
            // A.cs fails in round 1, B.cs fails in round 2 without A, and round 3 is clean, so
            // round is 3.
            while (true)
            {
                round++;
                comp = CSharpCompilation.Create(Prop(q, "AssemblyName"), trees, refs, options);
                var errors = comp.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error).ToList();
                if (errorsOnly)
                {
                    foreach (var e in errors) Console.WriteLine(e.ToString().Replace(Root + "/", ""));
                    break;
                }
                var bad = errors.Where(d => d.Location.IsInSource).GroupBy(d => d.Location.SourceTree.FilePath).ToList();
                // CS5001 means no usable Main. It has no source location, so it only matters once
                // no file errors remain.
                var noEntry = errors.Any(d => d.Id == "CS5001");
                if (bad.Count == 0)
                {
                    // Retries the same files as a library and records a marker key, which later
                    // turns into an OutputType override.
                    if (noEntry) { options = options.WithOutputKind(OutputKind.DynamicallyLinkedLibrary); outList["(entry point)"] = "CS5001"; continue; }
                    var other = errors.Where(d => !d.Location.IsInSource).ToList();
                    // At most five location-less errors are shown; the loop still ends, and the
                    // emit below may then fail.
                    if (other.Count > 0) { foreach (var e in other.Take(5)) Console.WriteLine("  " + e); }
                    break;
                }
                foreach (var g in bad)
                {
                    // Only the first error by position is kept as the reason a file is out.
                    var first = g.OrderBy(d => d.Location.SourceSpan.Start).First();
                    outList[g.Key] = first.Id + " " + first.GetMessage().Replace("\n", " ");
                }
                var badSet = bad.Select(g => g.Key).ToHashSet();
                trees = trees.Where(t => !badSet.Contains(t.FilePath)).ToList();
            }
            if (errorsOnly) continue;
            // The remaining files are emitted to the real TargetPath, so projects later in the
            // order find this assembly as an existing reference.
            var target = Prop(q, "TargetPath");
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            var emit = comp.Emit(target);
            WriteMissingResources(dir, comp);
            var sb = new StringBuilder("<Project>\n  <!-- Files of this assembly that do not compile yet, each with its first error. tools/BuildLists writes\n       this list: a file leaves it as soon as it compiles. -->\n");
            // Remove returns true only if the entry-point marker was recorded, and it also keeps
            // the marker out of the file list.
            if (outList.Remove("(entry point)"))
                sb.Append("  <PropertyGroup>\n    <!-- No entry point compiles yet, so this program builds as a library for now. -->\n    <OutputType>Library</OutputType>\n  </PropertyGroup>\n");
            sb.Append("  <ItemGroup>\n");
            foreach (var (f, why) in outList)
                sb.Append($"    <Compile Remove=\"{Rel(dir, f)}\" /> <!-- {Esc(Trim(why))} -->\n");
            sb.Append("  </ItemGroup>\n</Project>\n");
            File.WriteAllText(Path.Combine(dir, "NotYetCompiling.props"), sb.ToString());
            Console.WriteLine($"{asm}: {trees.Count} of {files.Count} files compile, {outList.Count} out, {round} rounds, {sw.Elapsed.TotalSeconds:0}s, emit {(emit.Success ? "ok" : "FAILED")}");
        }
        return 0;
    }

    // The forms' .resx files and the Properties/Resources files are not in the tree. A resource
    // manager whose resource set is missing throws, so every resource set the compiled code asks
    // for gets an empty one (see projects/Empty.resources): GetObject then returns null.
    static void WriteMissingResources(string dir, CSharpCompilation comp)
    {
        // A sorted set removes duplicate names and keeps the props file stable.
        var names = new SortedSet<string>();
        foreach (var tree in comp.SyntaxTrees)
        {
            var model = comp.GetSemanticModel(tree);
            foreach (var oc in tree.GetRoot().DescendantNodes().OfType<ObjectCreationExpressionSyntax>())
            {
                var type = model.GetTypeInfo(oc).Type?.ToDisplayString();
                var arg = oc.ArgumentList?.Arguments.FirstOrDefault()?.Expression;
                if (arg == null) continue;
                // For a ComponentResourceManager built with typeof(T), the name comes from T's
                // metadata name. Error types are skipped because their names are not real.
                if (type == "System.ComponentModel.ComponentResourceManager" && arg is TypeOfExpressionSyntax tof
                    && model.GetTypeInfo(tof.Type).Type is INamedTypeSymbol t && t.TypeKind != TypeKind.Error)
                    names.Add(MetadataName(t) + ".resources");
                else if (type == "System.Resources.ResourceManager" && model.GetConstantValue(arg) is { HasValue: true, Value: string n })
                    names.Add(n + ".resources");
            }
        }
        var sb = new StringBuilder("<Project>\n  <!-- Empty resource sets for the resources the compiled code asks for: the .resx files are not in the\n       tree. tools/BuildLists writes this list. -->\n  <ItemGroup>\n");
        // A name with an existing Resources/<name>.resx is skipped. For example,
        // "App.Form1.resources" checks Resources/App.Form1.resx.
        foreach (var n in names)
            if (!File.Exists(Path.Combine(dir, "Resources", Path.GetFileNameWithoutExtension(n) + ".resx")))
                sb.Append($"    <EmbeddedResource Include=\"../Empty.resources\" LogicalName=\"{n}\" />\n");
        sb.Append("  </ItemGroup>\n</Project>\n");
        // Written on every run, so a name that is no longer requested drops out.
        File.WriteAllText(Path.Combine(dir, "EmptyResources.props"), sb.ToString());
    }

    static string MetadataName(INamedTypeSymbol t)
    {
        // ResourceManager(Type) looks for "<namespace>.<type name>.resources", nested types included.
        var ns = t.ContainingNamespace?.IsGlobalNamespace == false ? t.ContainingNamespace.ToDisplayString() + "." : "";
        // The global namespace adds no prefix. MetadataName keeps a generic arity suffix, so class
        // Form1 in App.UI gives "App.UI.Form1".
        return ns + t.MetadataName;
    }

    /// <summary>
    /// Caps a message at 160 characters: 157 kept plus three dots.
    /// </summary>
    static string Trim(string s) => s.Length > 160 ? s.Substring(0, 157) + "..." : s;
}
