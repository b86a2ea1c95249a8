#version 450
// Placeholder for the compute shader "Sum", whose GLSL is not in the repo: on this machine its
// kernel runs on the CPU in the Veldrid stand-in (stubs/Veldrid/CpuKernels.cs), found by this line.
#pragma kernel Sum
