// Stand-in for XNA's Microsoft.Xna.Framework.Storage, which MonoGame does not have.
// Each container is a folder of real files under one base folder.
using System;
using System.IO;
using System.Threading;

namespace Microsoft.Xna.Framework.Storage
{
	public sealed class StorageDevice
	{
		/// <summary>
		/// The folder that holds one folder per container.
		/// </summary>
		public static string BaseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "FPSTrainer");

		private sealed class OpenResult : IAsyncResult
		{
			public string Name;
			public object AsyncState { get; set; }
			public WaitHandle AsyncWaitHandle { get; } = new ManualResetEvent(true);
			public bool CompletedSynchronously => true;
			public bool IsCompleted => true;
		}

		/// <summary>
		/// The result is complete at once and the callback is never invoked in this stub, unlike
		/// XNA, which calls it when the container is ready.
		/// </summary>
		public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
		{
			return new OpenResult { Name = displayName, AsyncState = state };
		}

		public StorageContainer EndOpenContainer(IAsyncResult result)
		{
			return new StorageContainer(Path.Combine(BaseFolder, ((OpenResult)result).Name));
		}
	}

	public sealed class StorageContainer : IDisposable
	{
		private readonly string folder;

		public StorageContainer(string folder)
		{
			this.folder = folder;
			Directory.CreateDirectory(folder);
		}

		public bool FileExists(string file) => File.Exists(Path.Combine(folder, file));

		public Stream OpenFile(string file, FileMode mode) => File.Open(Path.Combine(folder, file), mode);

		public Stream CreateFile(string file) => File.Create(Path.Combine(folder, file));

		public void DeleteFile(string file) => File.Delete(Path.Combine(folder, file));

		public void Dispose() { }
	}
}
