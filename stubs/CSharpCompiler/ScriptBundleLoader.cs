// Replacement for the runtime C# compiler package that the game's scripts use: compiles script files
// with Roslyn against the assemblies the program has loaded, and hands the compiled types out through
// a queue that the caller runs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace CSharpCompiler {
	/// <summary>Queued calls run in ProcessQueue, on the caller's thread.</summary>
	public class DeferredSynchronizeInvoke : ISynchronizeInvoke {
		private readonly Queue<Task<object>> queue = new Queue<Task<object>>();

		public bool InvokeRequired => true;

		public IAsyncResult BeginInvoke(Delegate method, object[] args) {
			var call = new Task<object>(() => method.DynamicInvoke(args));
			queue.Enqueue(call);
			return call;
		}

		public object EndInvoke(IAsyncResult result) => ((Task<object>)result).GetAwaiter().GetResult();

		public object Invoke(Delegate method, object[] args) => method.DynamicInvoke(args);

		public void ProcessQueue() {
			while (queue.Count > 0) {
				Task<object> call = queue.Dequeue();
				call.RunSynchronously();
				call.GetAwaiter().GetResult();
			}
		}
	}

	public class ScriptBundleLoader {
		private readonly ISynchronizeInvoke synchronizedInvoke;
		public Func<Type, object> createInstance = Activator.CreateInstance;
		public Action<object> destroyInstance = instance => { };
		/// <summary>The compiler's error messages from the last load, one a line; null when it compiled.</summary>
		public string errors;

		public ScriptBundleLoader(ISynchronizeInvoke synchronizedInvoke) {
			this.synchronizedInvoke = synchronizedInvoke;
		}

		/// <summary>Compiles the files into one assembly and queues each of its classes for createInstance.</summary>
		public void LoadAndWatchScriptsBundle(IEnumerable<string> fileNames) {
			var trees = fileNames.Select(f => CSharpSyntaxTree.ParseText(File.ReadAllText(f), path: Path.GetFileName(f)));
			var compilation = CSharpCompilation.Create("Scripts" + Guid.NewGuid().ToString("N"), trees, References(),
				new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
			using var image = new MemoryStream();
			var result = compilation.Emit(image);
			if (!result.Success) {
				errors = string.Join("\n", result.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error));
				return;
			}
			errors = null;
			Assembly assembly = Assembly.Load(image.ToArray());
			foreach (Type type in assembly.GetTypes())
				if (!type.IsAbstract && !type.IsNested && !type.IsDefined(typeof(CompilerGeneratedAttribute)))
					synchronizedInvoke.BeginInvoke(createInstance, new object[] { type });
		}

		/// <summary>The framework's assemblies and every other assembly loaded from a file.</summary>
		private static IEnumerable<MetadataReference> References() {
			string framework = Path.GetDirectoryName(typeof(object).Assembly.Location);
			return Directory.GetFiles(framework, "*.dll")
				.Concat(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && a.Location != "").Select(a => a.Location))
				.GroupBy(Path.GetFileName).Select(g => MetadataReference.CreateFromFile(g.First()));
		}
	}
}
