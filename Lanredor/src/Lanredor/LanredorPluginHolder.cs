namespace Lanredor
{
	using System;
	using System.Windows.Forms;
	using System.IO;
	using System.Runtime.Remoting;
	using LanredorPluginInterface;

	/// <summary>
	/// Zusammenfassung für PluginHolder.
	/// </summary>
	public class LanredorPlugin
	{
		public string mName;
		public IPluginInfo mInterface;

		public LanredorPlugin (string nName, IPluginInfo nInterface)
		{
			mName = nName;
			mInterface = nInterface;
		}
	}

	/// <summary>
	/// Fixed-capacity store filled in order. MaxIndex is the count of stored plugins.
	/// </summary>
	public class LanredorPluginHolder
	{
		// this is the maximum index of the plugin holder.
		private int mMaxIndex;

		// here are all the Plugins.
		private LanredorPlugin[] mPlugins;

		public int MaxIndex
		{
			get { return (mMaxIndex); }
		}

		public LanredorPluginHolder (int Size)
		{
			mMaxIndex = 0;
			mPlugins = new LanredorPlugin[Size];
		}

		public void LoadPluginsFromDirectory ()
		{
			LoadPluginsFromDirectory(Directory.GetCurrentDirectory());		
		}

		public string GetName (int index)
		{
			// index must be below MaxIndex, because later slots are null.
			return mPlugins[index].mName;
		}

		public void LoadPluginsFromDirectory (string Directory)
		{

			// save current directory
			string currentDirectory = System.IO.Directory.GetCurrentDirectory();
			string newDirectory = Directory + "\\Plugins";

			// The bare file name in CreateInstanceFrom resolves against the current directory, so
			// it is switched to Plugins and restored at the end, also when a plugin fails to load.
			System.IO.Directory.SetCurrentDirectory(newDirectory);

			try
			{
				// get all files and store in FileInfoArray
				// get an Object
				System.IO.DirectoryInfo di = new DirectoryInfo(newDirectory);

				// get Fi
				System.IO.FileInfo[] fi = di.GetFiles("Lanredor*Plugin.Dll");
				ObjectHandle objHandle;
				string PluginName;

				foreach (System.IO.FileInfo fileInfo in fi)
				{
					PluginName = fileInfo.Name;
					// Drops ".Dll". For example, "LanredorFooPlugin.Dll" yields the type name
					// "LanredorFooPlugin.PluginInfo".
					PluginName = PluginName.Remove(PluginName.Length-4);
					objHandle = Activator.CreateInstanceFrom(fileInfo.Name, PluginName + ".PluginInfo");
					// Every matching DLL must contain that type, and it must implement IPluginInfo.
					IPluginInfo pluginInfo = objHandle.Unwrap() as IPluginInfo;
					AddPlugin(new LanredorPlugin(pluginInfo.Name, pluginInfo));
				}
			}
			finally
			{
				System.IO.Directory.SetCurrentDirectory(currentDirectory);
			}
		}
		
		public void AddPlugin (LanredorPlugin nPlugin)
		{
			// Plugins beyond the capacity given to the constructor are dropped.
			if (MaxIndex < mPlugins.Length) 
			{
				mPlugins[MaxIndex] = nPlugin;
				mMaxIndex++;
			}
		}		

		public RFractalFormulaAbstract GetFormula (int Index)
		{
			// Unlike the name overload, this one passes no start directory.
			return (mPlugins[Index].mInterface.GetFormula());
		}

		public RFractalFormulaAbstract GetFormula (string PluginName)
		{
			// The first plugin with a matching name wins. Null is returned if none matches.
			for (int i=0;i<MaxIndex;i++)
			{
				if (PluginName == mPlugins[i].mName)
				{
					return (mPlugins[i].mInterface.GetFormula(MainWindow.StartDirectory));
				}
			}
			return null;
		}
	}
}
