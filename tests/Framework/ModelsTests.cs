using System;
using System.IO;
using System.Collections.Generic;
using Framework;
using Framework.Param;
using Xunit;

// The Framework keeps its registries in static classes, so tests must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
  /// <summary>
  /// Models: parameters through the registry, settings files, dependencies, licence and plug-in
  /// start.
  /// </summary>
  public class ModelsTests
  {
    private class TestModel : ModelBase
    {
      public TestModel(string key) : base(true, SyncType.Off, key)
      {
        Add(new ParamDouble("Volt", 0.5, 2.0, -2.0, 3, 0.005));
        Add(new ParamString("Name", "abc"));
        ParamList list = new ParamList("Table");
        list.AddElementULong("Freq", false, 1000, 10, 10, 1, true);
        list.AddElementDouble("Amp", true, 5, 0, 1, 2, 0.01, false);
        Add(list);
        SetDefaultSettings();
      }
    }

    /// <summary>
    /// Values set through Models are rounded to the step and kept in range; the list keeps its
    /// rows sorted and unique; Save writes them, and Load brings them back after changes.
    /// </summary>
    [Fact]
    public void ParametersSaveAndLoad()
    {
      new TestModel("ModelsTest");
      ParamNum volt = Models.GetParamNum("ModelsTest", "Volt");
      volt.SetValue(1.2349);
      Assert.Equal(1.235, volt.GetValue(), 9);
      volt.SetValue(9);
      Assert.Equal("2.000", volt.ToString());
      Models.GetParamString("ModelsTest", "Name").SetText("saved");
      ParamList table = Models.GetParamList("ModelsTest", "Table");
      Assert.True(table.AddListItem(new List<string> { "200", "1.5" }));
      Assert.True(table.AddListItem(new List<string> { "100", "2.5" }));
      Assert.False(table.AddListItem(new List<string> { "100", "3" }));
      Assert.False(table.AddListItem(new List<string> { "5000", "1" }));
      Assert.Equal("100", table.GetItem(0, 0));

      string file = Path.GetTempFileName();
      try
      {
        Assert.True(Models.Save(file));
        volt.SetValue(0);
        Models.GetParamString("ModelsTest", "Name").SetText("changed");
        table.RemoveAllItems();

        Assert.True(Models.Load(file));
        Assert.Equal(2.0, Models.GetParamNum("ModelsTest", "Volt").GetValue());
        Assert.Equal("saved", Models.GetParamString("ModelsTest", "Name").ToString());
        Assert.Equal(new List<string> { "200", "1.50" }, table.GetListItem(1));
        Assert.False(Models.Load(file + ".missing"));
      }
      finally
      {
        File.Delete(file);
      }
    }

    /// <summary>
    /// A change of one parameter reaches a parameter that depends on it, unless dependencies
    /// are disabled; a dependency loop ends.
    /// </summary>
    [Fact]
    public void DependentParameterFollowsChange()
    {
      new TestModel("ModelsDep");
      ParamString name = Models.GetParamString("ModelsDep", "Name");
      name.SetDependentParamChanged((pb, model, key, text) =>
      {
        if (model != "ModelsDep" || key != "Volt") return false;
        pb.SetText("volt " + text);
        return true;
      });
      Models.GetParamNum("ModelsDep", "Volt").SetValue(1);
      Assert.Equal("volt 1.000", name.ToString());

      Models.SetDisableDependency(true);
      Models.GetParamNum("ModelsDep", "Volt").SetValue(1.5);
      Models.SetDisableDependency(false);
      Assert.Equal("volt 1.000", name.ToString());

      // Two parameters that take each other's change pass it on once a chain, so it ends.
      int volts = 0;
      Models.GetParamNum("ModelsDep", "Volt").SetDependentParamChanged((pb, model, key, text) => model == "ModelsDep" && key == "Name" && ++volts > 0);
      Models.GetParamNum("ModelsDep", "Volt").SetValue(0.5);
      Assert.Equal(1, volts);
    }

    /// <summary>
    /// Initialising goes back to the default item list and to the default item there, one
    /// that the list in use lacks.
    /// </summary>
    [Fact]
    public void EnumDefaultComesFromItsDefaultList()
    {
      ModelBase model = new TestModel("ModelsEnum");
      ParamEnum mode = new ParamEnum("Mode", 2).SetNumberOfMultiEnum(2, 0);
      mode.AddItem("A").AddItem("B").AddItem("C");
      mode.SetIndexOfMultiEnum(1).AddItem("A").AddItem("B");
      model.Add(mode);
      mode.SetText("1");
      model.SetDefaultSettings();
      Assert.Equal(0, mode.GetIndexOfMultiEnum());
      Assert.Equal("C", mode.GetItemText());
    }

    /// <summary>
    /// A licence file for this PC is read and refused, and the licence stays off.
    /// </summary>
    [Fact]
    public void LicenceFileIsRefused()
    {
      string file = Path.GetTempFileName();
      try
      {
        File.WriteAllLines(file, new[] { "LICENSE", "OPTION=L_PCIE_TR", "TYPE=Permanent",
          "CPU=" + Models.GetCpuCRC().ToString("X4"), "SIGNATURE=00" });
        string result = Models.ReadLicenseInstaller(file);
        Assert.Contains("cannot be verified", result);
        Assert.False(Models.IsLicensed("L_PCIE_TR"));
        Assert.Equal("Non-Licensed", Models.GetLicenseType("L_PCIE_TR"));
        Assert.False(Models.AreThereTransferableLicenses());

        ushort crc;
        Assert.True(Models.DecodeCpuId(Models.GetCpuId(), out crc));
        Assert.Equal(Models.GetCpuCRC(), crc);
        Assert.False(Models.DecodeCpuId("1234-1234", out crc));
      }
      finally
      {
        File.Delete(file);
      }
    }

    /// <summary>
    /// The plug-in list comes from the appSettings; a plug-in that needs a licence is refused
    /// before it is created, and nothing runs then.
    /// </summary>
    [Fact]
    public void PlugInStartNeedsLicence()
    {
      int i = 0;
      while (i < Models.GetPlugInCount() && Models.GetPlugInScpiName(i) != "TLIC") i++;
      Assert.True(i < Models.GetPlugInCount());
      Assert.Equal("Licensed Test", Models.GetPlugInTitle(i));

      Assert.Throws<Models.NonLicensePlugInException>(() => Models.StartPlugIn(i));
      Assert.Equal(-1, Models.GetSelectedPlugIn());
      Assert.Equal("NONE", Models.GetCurrentScpiMode());
    }

    /// <summary>
    /// The licence follows the class loaded: an escaped spelling of a licensed class's name is
    /// refused too.
    /// </summary>
    [Fact]
    public void EscapedClassNameNeedsLicence()
    {
      int i = 0;
      while (i < Models.GetPlugInCount() && Models.GetPlugInScpiName(i) != "TESC") i++;
      Assert.Throws<Models.NonLicensePlugInException>(() => Models.StartPlugIn(i));
      Assert.Equal("NONE", Models.GetCurrentScpiMode());
    }

    public class FreePlugIn : PlugInInterface
    {
      public static string State = "";
      public void CreatePlugIn() { State = "created"; new TestModel("ModelsPlugIn"); }
      public void FinishPlugin() { State = "finished"; }
    }

    /// <summary>
    /// A plug-in that needs no licence is found by reflection, created with its models at their
    /// defaults, and finished by StopPlugIn, which forgets its models.
    /// </summary>
    [Fact]
    public void FreePlugInStartsAndStops()
    {
      int i = 0;
      while (i < Models.GetPlugInCount() && Models.GetPlugInScpiName(i) != "FREE") i++;
      Models.StartPlugIn(i);
      Assert.Equal("created", FreePlugIn.State);
      Assert.Equal("FREE", Models.GetCurrentScpiMode());
      Assert.Equal("abc", Models.GetParamString("ModelsPlugIn", "Name").ToString());

      Models.StopPlugIn(false);
      Assert.Equal("finished", FreePlugIn.State);
      Assert.Equal("NONE", Models.GetCurrentScpiMode());
      Assert.Throws<KeyNotFoundException>(() => Models.GetModel("ModelsPlugIn"));
    }

    /// <summary>
    /// A data interface key finds the element of its module; search results start with NONE.
    /// </summary>
    [Fact]
    public void ModuleManagerKeysAndElements()
    {
      var module = new Framework.ModuleElements.ConnectKeyModule("Unit", 1, 3);
      var dataIF = new Framework.ModuleElements.ConnectKeyDataIFModule("Unit", 1, 3, 2);
      var element = new Framework.ModuleElements.ModuleElement("MU195020A", "1", 0, new ushort[] { 21 });
      Models.ModuleManager.SetModuleElement(module, element);
      Models.ModuleManager.AddConnectKeyToIndex(ParamBase.ModType.PPG, dataIF);
      Assert.Same(Framework.ModuleElements.ConnectKey.NONE, Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.PPG, 0));
      Models.ModuleManager.SetConnectKey(ParamBase.ModType.PPG, Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.PPG, 1));

      Assert.Same(element, Models.ModuleManager.GetModuleElement(ParamBase.ModType.PPG));
      Assert.True(Models.ModuleManager.checkSiPpgModuleOption(21));
      Assert.False(Models.ModuleManager.checkSiEdModule());
      Models.ModuleManager.Clear();
      Models.ModuleManager.ClearSearchModule();
      Assert.Null(Models.ModuleManager.GetModuleElement(ParamBase.ModType.PPG));
    }
  }
}
