using Xunit;

// The formulas' channel vectors (MathVecBuffer.Default), MeasureApp.Default and the trigger mode
// are process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
