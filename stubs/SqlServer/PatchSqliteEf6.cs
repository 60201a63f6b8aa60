// Stand-in for SQL Server, build step (not compiled into the stand-in): an MSBuild inline task that makes the EF6
// provider System.Data.SQLite.EF6 1.0.115.5 run on System.Data.SQLite 2.0.4, and 2.0.4's parameter collection take the
// SqlParameters that the program hands SQL Server, with Mono.Cecil, from the restored packages.
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

public class PatchSqliteEf6 : Task
{
    [Required] public string Source { get; set; }
    [Required] public string Output { get; set; }
    [Required] public string SqliteDll { get; set; }
    [Required] public string SqliteOutput { get; set; }
    [Required] public string CecilDll { get; set; }

    public override bool Execute()
    {
        var cecil = System.Reflection.Assembly.LoadFrom(CecilDll);
        AppDomain.CurrentDomain.AssemblyResolve += (s, e) => e.Name.StartsWith("Mono.Cecil,") ? cecil : null;
        Patch();
        PatchParameters();
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Patch()
    {
        var sqlite = Mono.Cecil.AssemblyDefinition.ReadAssembly(SqliteDll);
        using (var module = Mono.Cecil.ModuleDefinition.ReadModule(Source, new Mono.Cecil.ReaderParameters { InMemory = true }))
        {
            module.AssemblyReferences.Single(r => r.Name == "System.Data.SQLite").Version = sqlite.Name.Version;

            // SQLiteProviderManifest.ParseProviderManifestToken: ParseConnectionString(s, false, true) becomes
            // ParseConnectionString(s, false, true, false).
            var manifest = module.GetType("System.Data.SQLite.EF6.SQLiteProviderManifest");
            var method = manifest.Methods.Single(m => m.Name == "ParseProviderManifestToken");
            var call = method.Body.Instructions.Single(i => i.OpCode == Mono.Cecil.Cil.OpCodes.Call);
            var old = (Mono.Cecil.MethodReference)call.Operand;
            var target = new Mono.Cecil.MethodReference(old.Name, old.ReturnType, old.DeclaringType);
            foreach (var p in old.Parameters)
                target.Parameters.Add(new Mono.Cecil.ParameterDefinition(p.ParameterType));
            target.Parameters.Add(new Mono.Cecil.ParameterDefinition(module.TypeSystem.Boolean));
            var il = method.Body.GetILProcessor();
            il.InsertBefore(call, il.Create(Mono.Cecil.Cil.OpCodes.Ldc_I4_0));
            call.Operand = target;

            // SQLiteProviderManifest.GetStoreType has no store type for EDM Time (TimeSpan: 007's TimeRange, LongTimeSpan); where it
            // threw, Time now gets the manifest's "time" type.
            var getStoreType = manifest.Methods.Single(m => m.Name == "GetStoreType");
            var datetimeCase = getStoreType.Body.Instructions.Single(i => i.OpCode == Mono.Cecil.Cil.OpCodes.Ldstr && (string)i.Operand == "datetime");
            var fail = getStoreType.Body.Instructions.Single(i => i.OpCode == Mono.Cecil.Cil.OpCodes.Ldstr && ((string)i.Operand).StartsWith("There is no store type"));
            var kind = getStoreType.Body.Instructions.Single(i => i.OpCode == Mono.Cecil.Cil.OpCodes.Switch).Previous;
            il = getStoreType.Body.GetILProcessor();
            var restored = il.Create(Mono.Cecil.Cil.OpCodes.Ldstr, (string)fail.Operand);
            fail.OpCode = kind.OpCode;
            fail.Operand = kind.Operand;
            var at = fail;
            foreach (var added in new[]
            {
                il.Create(Mono.Cecil.Cil.OpCodes.Ldc_I4, 13),
                il.Create(Mono.Cecil.Cil.OpCodes.Bne_Un, restored),
                il.Create(datetimeCase.Previous.Previous.OpCode),
                il.Create(datetimeCase.Previous.OpCode, (Mono.Cecil.MethodReference)datetimeCase.Previous.Operand),
                il.Create(Mono.Cecil.Cil.OpCodes.Ldstr, "time"),
                il.Create(datetimeCase.Next.OpCode, (Mono.Cecil.MethodReference)datetimeCase.Next.Operand),
                il.Create(datetimeCase.Next.Next.OpCode, (Mono.Cecil.MethodReference)datetimeCase.Next.Next.Operand),
                il.Create(Mono.Cecil.Cil.OpCodes.Ret),
                restored
            })
            {
                il.InsertAfter(at, added);
                at = added;
            }

            // SQLiteProviderManifest.GetEdmType throws for the names it has no case for, after finding their EDM type;
            // the types added below get that EDM type's default usage instead (the first such throw is the default case).
            var getEdmType = manifest.Methods.Single(m => m.Name == "GetEdmType");
            var unsupported = getEdmType.Body.Instructions.First(i => i.OpCode == Mono.Cecil.Cil.OpCodes.Ldstr && ((string)i.Operand).StartsWith("SQLite does not support")
                && ((Mono.Cecil.MethodReference)i.Next.Next.Next.Operand).DeclaringType.Name == "NotSupportedException");
            unsupported.OpCode = Mono.Cecil.Cil.OpCodes.Ldloc_1;
            unsupported.Operand = null;
            unsupported.Next.OpCode = Mono.Cecil.Cil.OpCodes.Call;
            unsupported.Next.Operand = datetimeCase.Next.Next.Operand;
            unsupported.Next.Next.OpCode = Mono.Cecil.Cil.OpCodes.Ret;
            unsupported.Next.Next.Operand = null;

            // MetadataHelpers.GetDbType has no DbType for EDM Time either: a TimeSpan parameter goes as text (DbType.String),
            // read back by the stand-in's "time" read callback (SqliteConnectionFactory).
            var getDbType = module.GetType("System.Data.SQLite.EF6.MetadataHelpers").Methods.Single(m => m.Name == "GetDbType");
            var dbTypeSwitch = getDbType.Body.Instructions.Single(i => i.OpCode == Mono.Cecil.Cil.OpCodes.Switch);
            var lastCase = ((Mono.Cecil.Cil.Instruction[])dbTypeSwitch.Operand).Last().Next;
            il = getDbType.Body.GetILProcessor();
            var timeCase = il.Create(Mono.Cecil.Cil.OpCodes.Ldc_I4, (int)System.Data.DbType.String);
            il.InsertAfter(lastCase, timeCase);
            il.InsertAfter(timeCase, il.Create(Mono.Cecil.Cil.OpCodes.Ret));
            dbTypeSwitch.Operand = ((Mono.Cecil.Cil.Instruction[])dbTypeSwitch.Operand).Concat(new[] { timeCase }).ToArray();

            // The provider manifest: SQL Server's datetime2 (a DateTime), xml (unbounded Unicode text), time, and rowversion
            // (8 bytes; EF's store type for LISEntity.RowVersion). Without them EF cannot build EfUnitOfWork's model
            // ("The store type 'xml' could not be found in the SQLite provider manifest").
            const string name = "System.Data.SQLite.SQLiteProviderServices.ProviderManifest.xml";
            var resource = (Mono.Cecil.EmbeddedResource)module.Resources.Single(r => r.Name == name);
            var xml = new StreamReader(resource.GetResourceStream()).ReadToEnd();
            var types = "<Type Name=\"datetime2\" PrimitiveTypeKind=\"DateTime\"><FacetDescriptions><Precision Minimum=\"0\" Maximum=\"7\" DefaultValue=\"7\" Constant=\"false\" /></FacetDescriptions></Type>"
                      + "<Type Name=\"xml\" PrimitiveTypeKind=\"String\"><FacetDescriptions><MaxLength DefaultValue=\"2147483647\" Constant=\"true\" /><Unicode DefaultValue=\"true\" Constant=\"true\" /><FixedLength DefaultValue=\"false\" Constant=\"true\" /></FacetDescriptions></Type>"
                      + "<Type Name=\"time\" PrimitiveTypeKind=\"Time\"><FacetDescriptions><Precision Minimum=\"0\" Maximum=\"7\" DefaultValue=\"7\" Constant=\"false\" /></FacetDescriptions></Type>"
                      + "<Type Name=\"rowversion\" PrimitiveTypeKind=\"Binary\"><FacetDescriptions><MaxLength DefaultValue=\"8\" Constant=\"true\" /><FixedLength DefaultValue=\"true\" Constant=\"true\" /></FacetDescriptions></Type>";
            xml = xml.Replace("</Types>", types + "</Types>");
            // SQL Server's own functions (SqlFunctions: DATEDIFF, DATEPART, DATENAME, GETDATE, GETUTCDATE) are looked up in
            // the manifest's namespace, so it takes SQL Server's, and DATENAME is declared. The SQL generator's own DATEPART,
            // GETDATE and GETUTCDATE (strftime; no quarter, UTC for GETDATE) get keys that no function has, so those calls are
            // written as calls to the stand-in's (StoreFunctions).
            xml = xml.Replace("Namespace=\"SQLite\"", "Namespace=\"SqlServer\"").Replace("</Functions>", "<Function Name=\"DATENAME\" BuiltIn=\"true\">"
                + "<ReturnType Type=\"String\" /><Parameter Name=\"datepart\" Type=\"String\" Mode=\"In\" /><Parameter Name=\"date\" Type=\"DateTime\" Mode=\"In\" /></Function></Functions>");
            var handlers = module.GetType("System.Data.SQLite.EF6.SqlGenerator").Methods.Single(m => m.Name == "InitializeBuiltInFunctionHandlers");
            foreach (var key in handlers.Body.Instructions.Where(i => i.OpCode == Mono.Cecil.Cil.OpCodes.Ldstr && (string)i.Operand != "CONCAT"))
                key.Operand = "SQLite " + key.Operand;
            module.Resources.Remove(resource);
            module.Resources.Add(new Mono.Cecil.EmbeddedResource(name, resource.Attributes, System.Text.Encoding.UTF8.GetBytes(xml)));
            module.Write(Output);
        }
    }

    // SQLiteParameterCollection.Add(object) and AddRange(Array) cast each parameter to SQLiteParameter, so the SqlParameters
    // that EfUnitOfWork.ExecuteUpdateQuery passes (EF adds them with AddRange) threw before the command ran. Each cast now
    // goes through an added FromDbParameter, which takes another provider's parameter as a SQLiteParameter of the same name
    // and value (DBNull included).
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PatchParameters()
    {
        using (var module = Mono.Cecil.ModuleDefinition.ReadModule(SqliteDll, new Mono.Cecil.ReaderParameters { InMemory = true }))
        {
            var parameter = module.GetType("System.Data.SQLite.SQLiteParameter");
            var collection = module.GetType("System.Data.SQLite.SQLiteParameterCollection");
            var getName = (Mono.Cecil.MethodReference)collection.Methods.Single(m => m.Name == "Add" && m.Parameters.Count == 1 && m.Parameters[0].ParameterType == parameter)
                .Body.Instructions.First(i => i.OpCode == Mono.Cecil.Cil.OpCodes.Callvirt).Operand;
            var getValue = new Mono.Cecil.MethodReference("get_Value", module.TypeSystem.Object, getName.DeclaringType) { HasThis = true };
            var create = parameter.Methods.Single(m => m.IsConstructor && m.Parameters.Count == 2
                && m.Parameters[0].ParameterType == module.TypeSystem.String && m.Parameters[1].ParameterType == module.TypeSystem.Object);

            var convert = new Mono.Cecil.MethodDefinition("FromDbParameter", Mono.Cecil.MethodAttributes.Private | Mono.Cecil.MethodAttributes.Static | Mono.Cecil.MethodAttributes.HideBySig, parameter);
            convert.Parameters.Add(new Mono.Cecil.ParameterDefinition(module.TypeSystem.Object));
            var il = convert.Body.GetILProcessor();
            var done = il.Create(Mono.Cecil.Cil.OpCodes.Ret);
            il.Emit(Mono.Cecil.Cil.OpCodes.Ldarg_0);
            il.Emit(Mono.Cecil.Cil.OpCodes.Isinst, parameter);
            il.Emit(Mono.Cecil.Cil.OpCodes.Dup);
            il.Emit(Mono.Cecil.Cil.OpCodes.Brtrue, done);
            il.Emit(Mono.Cecil.Cil.OpCodes.Pop);
            il.Emit(Mono.Cecil.Cil.OpCodes.Ldarg_0);
            il.Emit(Mono.Cecil.Cil.OpCodes.Castclass, getName.DeclaringType);
            il.Emit(Mono.Cecil.Cil.OpCodes.Callvirt, getName);
            il.Emit(Mono.Cecil.Cil.OpCodes.Ldarg_0);
            il.Emit(Mono.Cecil.Cil.OpCodes.Castclass, getName.DeclaringType);
            il.Emit(Mono.Cecil.Cil.OpCodes.Callvirt, getValue);
            il.Emit(Mono.Cecil.Cil.OpCodes.Newobj, create);
            il.Append(done);
            collection.Methods.Add(convert);

            foreach (var cast in collection.Methods.Where(m => m.Name == "Add" || m.Name == "AddRange").Where(m => m.HasBody).SelectMany(m => m.Body.Instructions)
                .Where(i => i.OpCode == Mono.Cecil.Cil.OpCodes.Castclass && i.Operand == parameter).ToList())
            {
                cast.OpCode = Mono.Cecil.Cil.OpCodes.Call;
                cast.Operand = convert;
            }
            module.Write(SqliteOutput);
        }
    }
}
