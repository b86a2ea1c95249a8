/*
 * Holds one process-wide GPU context for the compute algorithms: a Direct3D 11 device, a single
 * command list that callers record into, and a cache of compute shaders keyed by name. Shaders are
 * GLSL text embedded as assembly resources. GetShader loads one, compiles it to SPIR-V and creates
 * a backend shader, then caches it so later calls reuse it. Close disposes the cached shaders,
 * waits for the GPU, then disposes the device and command list, so it belongs after every user of
 * Default is finished. Two static helpers write and read plain text files holding one value per
 * line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

using Veldrid;
using Veldrid.SPIRV;

namespace GarviMex.MathExtGPU
{
    // gpu 算法
    public class AlgorithmGpu
    {
        // gpu 设备
        private GraphicsDevice _GraphicsDevice;
        // 命令
        private CommandList _Command;

        public void Begin()
        {
        }

        public void End()
        {
        }

        internal GraphicsDevice GraphicsDevice 
        { 
            get => _GraphicsDevice;
        }
        internal CommandList Command
        { 
            get => _Command;
        }

        // 着色器 缓存
        private Dictionary<string, Shader> _OtherShaderTable = new Dictionary<string, Shader>();

        private AlgorithmGpu(GraphicsBackend backend = GraphicsBackend.Direct3D11)
        {
            // Creates a Direct3D 11 device with debug off; the command list comes from this
            // device's factory, so both live and die together.
            _GraphicsDevice = GraphicsDevice.CreateD3D11(new GraphicsDeviceOptions(false));
            _Command = _GraphicsDevice.ResourceFactory.CreateCommandList();
        }

        // 加载着色器文本
        private byte[] LoadShader(string shadername)
        {
            if (string.IsNullOrEmpty(shadername))
                throw new ArgumentNullException("shadername");

            // Takes the first embedded resource whose full name contains shadername, so a short
            // name like "ConvertUnit.comp" matches a namespace-prefixed resource name; if several
            // names contain it, the one the assembly lists first wins.
            var entry = typeof(AlgorithmGpu).Assembly.GetManifestResourceNames().FirstOrDefault(x => x.Contains(shadername));
            if (string.IsNullOrEmpty(entry))
                throw new KeyNotFoundException("shadername");

            using(var resoutce = typeof(AlgorithmGpu).Assembly.GetManifestResourceStream(entry))
            {
                if (resoutce == null)
                    throw new KeyNotFoundException("shadername");

                // The whole resource is read into one array sized from the stream length, starting
                // from position 0.
                var data = new Byte[resoutce.Length];
                resoutce.Position = 0;
                resoutce.Read(data, 0, data.Length);
                return data;
            }
        }

        // 获取着色器
        internal Veldrid.Shader GetShader(string name, string entrypoint = "main")
        {
            // The stage is fixed to compute here, so every shader takes the compute path below.
            ShaderStages shadertype = ShaderStages.Compute;

            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            // A name is compiled only once; later calls get the cached shader until Close clears
            // the table.
            if (_OtherShaderTable.TryGetValue(name, out Shader? tempresult))
                return tempresult;

            var desc = new Veldrid.ShaderDescription(shadertype, LoadShader(name), entrypoint);
            if (shadertype == ShaderStages.Compute)
            {   // Use Vulkan SPIR-V
                var compileos = new GlslCompileOptions() { Debug = true };
                // The resource bytes are decoded as UTF-8 GLSL, compiled to SPIR-V with debug
                // info, and CreateFromSpirv then turns that SPIR-V into a shader for the device's
                // backend.
                var sourcestrs = Encoding.UTF8.GetString(desc.ShaderBytes);
                var sourcecode = SpirvCompilation.CompileGlslToSpirv(sourcestrs, "", shadertype, compileos);
                desc.ShaderBytes = sourcecode.SpirvBytes;
                _OtherShaderTable[name] = GraphicsDevice.ResourceFactory.CreateFromSpirv(desc);
            }
            else
            {
                if (GraphicsDevice.BackendType == GraphicsBackend.Direct3D11)
                {
                    _OtherShaderTable[name] = GraphicsDevice.ResourceFactory.CreateShader(desc);
                }
                else
                {
                    if (GraphicsDevice.BackendType == GraphicsBackend.Metal && shadertype == ShaderStages.Geometry)
                    {
                        throw new NotSupportedException("Metal NotSupported Geometry Shader");
                    }
                    var compileos = new GlslCompileOptions() { Debug = true };
                    var sourcestrs = Encoding.UTF8.GetString(desc.ShaderBytes);
                    var sourcecode = SpirvCompilation.CompileGlslToSpirv(sourcestrs, "", shadertype, compileos);
                    desc.ShaderBytes = sourcecode.SpirvBytes;
                    _OtherShaderTable[name] = GraphicsDevice.ResourceFactory.CreateFromSpirv(desc);
                }
            }

            return _OtherShaderTable[name];
        }

        public  void Close()
        {
            // 释放 着色器 缓存
            foreach (var value in _OtherShaderTable)
                value.Value?.Dispose();
            _OtherShaderTable.Clear();

            // Queued GPU work must finish before the device is disposed, or it would still be
            // using resources being released.
            this._GraphicsDevice?.WaitForIdle();

            this._GraphicsDevice?.Dispose();
            this._Command?.Dispose();
        }

        public static void SaveDataToFile<T>(T[] data, string flieName)
        {
            // The file is created or overwritten; each item is written with its ToString form on
            // its own line.
            var sw = new StreamWriter(flieName);
            foreach (var item in data)
                sw.WriteLine(item);

            sw.Flush();
            sw.Close();
        }

        public static float[] ReadDataFromFile(string fileName)
        {
            // A missing file gives an empty array rather than an error.
            if(!File.Exists(fileName))
                return new float[0];

            var result = new List<float>();
            var reader = new StreamReader(fileName);
            while(!reader.EndOfStream)
            {
                var readtest = reader.ReadLine();
                // Each line must parse as a float in the current culture; an empty or non-numeric
                // line throws.
                result.Add(float.Parse(readtest));
            }
            reader.Close();

            return result.ToArray();
        }

        /// <summary>
        /// Shared instance created when the class is first used; ConvertUnit reaches the device,
        /// command list and shader cache only through it.
        /// </summary>
        public static AlgorithmGpu Default = new AlgorithmGpu();
    }
}
