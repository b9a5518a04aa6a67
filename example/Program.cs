/*
 * Runs each helper of the toolkit once against small local types and prints one line per result.
 * Constructing an Object subclass or calling Start on a SubsystemWithProvider appends it to a
 * static list, so the order of these calls decides what the find and subsystem lookups see.
 * XRGeneralSettings.Instance starts null, so the loader check runs once before the settings chain
 * is built and once after.
 */
using System;
using UnityEngine;
using UnityEngine.SubsystemsImplementation;
using UnityEngine.XR.ARFoundation.InternalUtils;
using UnityEngine.XR.ARSubsystems;
using UnityEngine.XR.Management;

// Plays a caller of the toolkit: one line for each job's result.
static class Program
{
    class Anchor : UnityEngine.Object {}
    class Plane : UnityEngine.Object {}
    abstract class CameraSubsystem : SubsystemWithProvider {}
    class PhoneCamera : CameraSubsystem {}
    class HeadsetCamera : CameraSubsystem {}
    class PhoneLoader : XRLoader {}

    static void Main()
    {
        // Made before the Plane and the second Anchor, so it is the first Anchor in creation
        // order.
        var anchor = new Anchor();
        new Plane();
        new Anchor();
        Console.WriteLine($"FindAnyObjectByType<Anchor> is the first: {FindObjectsUtility.FindAnyObjectByType<Anchor>() == anchor}");
        Console.WriteLine($"FindObjectsByType<Anchor>: {FindObjectsUtility.FindObjectsByType<Anchor>().Length} anchors");

        // Pose a sits at (1,0,0) turned 90 degrees about Y; the other pose sits 2 units further
        // along world Z, unrotated.
        var a = new Pose(new Vector3(1, 0, 0), new Quaternion(0, 0.7071068f, 0, 0.7071068f));
        var offset = PoseUtils.CalculateOffset(a, new Pose(new Vector3(1, 0, 2), new Quaternion(0, 0, 0, 1)));
        Print("CalculateOffset", offset.position);
        Print("WithOffset", a.WithOffset(offset).position);

        var guid = SerializableGuidUtility.AsSerializedGuid(new Guid("00112233-4455-6677-8899-aabbccddeeff"));
        Console.WriteLine($"AsSerializedGuid gives the halves: {guid.Equals(new SerializableGuid(0x6677445500112233, 0xFFEEDDCCBBAA9988))}");

        // The headset camera starts first, so a running CameraSubsystem of another concrete type
        // lies ahead of the phone one.
        new HeadsetCamera().Start();
        new PhoneCamera().Start();
        SubsystemsUtility.TryGetLoadedSubsystem<CameraSubsystem, PhoneCamera>(out var subsystem);
        Console.WriteLine($"TryGetLoadedSubsystem<CameraSubsystem, PhoneCamera>: {subsystem.GetType().Name}");

        var before = XRManagerUtility.IsLoaderActive<PhoneLoader>();
        XRGeneralSettings.Instance = new XRGeneralSettings { Manager = new XRManagerSettings { activeLoader = new PhoneLoader() } };
        Console.WriteLine($"IsLoaderActive<PhoneLoader>: {before} before XR management, {XRManagerUtility.IsLoaderActive<PhoneLoader>()} after");
    }

    static void Print(string job, Vector3 position)
    {
        Console.WriteLine($"{job}: position {position.x:0.##} {position.y:0.##} {position.z:0.##}");
    }
}
