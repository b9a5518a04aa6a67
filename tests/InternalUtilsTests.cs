/*
 * Checks each toolkit helper against the engine's static state: objects join a list when
 * constructed, subsystems when started, and the active loader is read through
 * XRGeneralSettings.Instance. Those lists are never cleared, so each type a test queries is
 * created by no other test, and Mesh by none, which makes its queries the empty case. Pose results
 * are compared after rounding, and the loader tests replace the settings singleton outright before
 * each check.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SubsystemsImplementation;
using UnityEngine.XR.ARFoundation.InternalUtils;
using UnityEngine.XR.ARSubsystems;
using UnityEngine.XR.Management;
using Xunit;

// The stand-ins keep state in statics: one class, which xunit runs in order, and each test's own types.
public class InternalUtilsTests
{
    class Anchor : UnityEngine.Object {}
    class Camera : UnityEngine.Object {}
    class Plane : UnityEngine.Object {}
    class Mesh : UnityEngine.Object {}

    [Fact]
    public void FindAnyObjectByType_GivesAnObjectOfTheTypeOrNull()
    {
        // The Camera is created before the anchor, so the finder has to skip an object of another
        // type rather than take the first entry in the list.
        new Camera();
        var anchor = new Anchor();

        Assert.Same(anchor, FindObjectsUtility.FindAnyObjectByType<Anchor>());
        Assert.Same(anchor, FindObjectsUtility.FindAnyObjectByType(typeof(Anchor)));
        Assert.Null(FindObjectsUtility.FindAnyObjectByType<Mesh>());
    }

    [Fact]
    public void FindObjectsByType_GivesAllObjectsOfTheTypeOrNone()
    {
        var first = new Plane();
        new Camera();
        var second = new Plane();

        // The expected order is creation order, with the Camera made between the two planes left
        // out.
        Assert.Equal(new[] { first, second }, FindObjectsUtility.FindObjectsByType<Plane>());
        // The non-generic overload returns Object[], so the expected array has that element type
        // to compare equal.
        Assert.Equal(new UnityEngine.Object[] { first, second }, FindObjectsUtility.FindObjectsByType(typeof(Plane)));
        Assert.Empty(FindObjectsUtility.FindObjectsByType<Mesh>());
    }

    // a at (1,0,0) turned 90 degrees about Y, b at (1,0,2) turned 90 degrees about X.
    static readonly float s_Half = MathF.Sqrt(0.5f);
    static readonly Pose s_A = new Pose(new Vector3(1, 0, 0), new Quaternion(0, s_Half, 0, s_Half));
    static readonly Pose s_B = new Pose(new Vector3(1, 0, 2), new Quaternion(s_Half, 0, 0, s_Half));

    [Fact]
    public void CalculateOffset_GivesTheOffsetInTheFirstPosesFrame()
    {
        // These values follow by hand: b's position minus a's is (0,0,2), which a's rotation
        // turned back by 90 degrees about Y maps to (-2,0,0); a's inverse rotation times b's, with
        // h squared 0.5, is (0,-h,0,h)·(h,0,0,h) = (0.5,-0.5,0.5,0.5).
        var expected = new Pose(new Vector3(-2, 0, 0), new Quaternion(0.5f, -0.5f, 0.5f, 0.5f));

        Assert.Equal(Rounded(expected), Rounded(PoseUtils.CalculateOffset(s_A, s_B)));
    }

    [Fact]
    public void WithOffset_OfTheCalculatedOffset_GivesTheSecondPoseBack()
    {
        // Applying the offset to a must land back on b, so CalculateOffset and WithOffset have to
        // share one frame convention.
        Assert.Equal(Rounded(s_B), Rounded(s_A.WithOffset(PoseUtils.CalculateOffset(s_A, s_B))));
    }

    // Rounded to four places, so that float error does not count.
    static float[] Rounded(Pose pose)
    {
        var p = pose.position;
        var r = pose.rotation;
        return new[] { p.x, p.y, p.z, r.x, r.y, r.z, r.w }.Select(value => MathF.Round(value, 4)).ToArray();
    }

    [Fact]
    public void AsSerializedGuid_GivesTheGuidsTwoHalves()
    {
        // ToByteArray: 33 22 11 00 55 44 77 66 | 88 99 AA BB CC DD EE FF, each half read little-endian.
        var guid = new Guid("00112233-4455-6677-8899-aabbccddeeff");

        Assert.Equal(new SerializableGuid(0x6677445500112233, 0xFFEEDDCCBBAA9988), SerializableGuidUtility.AsSerializedGuid(guid));
    }

    abstract class FaceSubsystem : SubsystemWithProvider {}
    class FaceSubsystemA : FaceSubsystem {}
    class FaceSubsystemB : FaceSubsystem {}

    [Fact]
    public void TryGetLoadedSubsystem_GivesTheFirstRunningOfTheConcreteTypeOrNone()
    {
        // Checked before any FaceSubsystem starts, because a started subsystem stays in the
        // running list for the rest of the run.
        Assert.False(SubsystemsUtility.TryGetLoadedSubsystem<FaceSubsystem, FaceSubsystemB>(out var none));
        Assert.Null(none);

        // A running FaceSubsystemA comes first and a second B comes after, so the lookup has to
        // filter by the concrete type and keep the earliest match.
        new FaceSubsystemA().Start();
        var first = new FaceSubsystemB();
        first.Start();
        new FaceSubsystemB().Start();

        Assert.True(SubsystemsUtility.TryGetLoadedSubsystem<FaceSubsystem, FaceSubsystemB>(out var subsystem));
        Assert.Same(first, subsystem);
    }

    class HandheldLoader : XRLoader {}
    class PhoneLoader : HandheldLoader {}
    class HeadsetLoader : XRLoader {}

    /// <summary>
    /// Builds a fresh settings chain, so a test sets the active loader without reading state left
    /// by another test.
    /// </summary>
    static void SetActiveLoader(XRLoader loader)
    {
        XRGeneralSettings.Instance = new XRGeneralSettings { Manager = new XRManagerSettings { activeLoader = loader } };
    }

    [Fact]
    public void IsLoaderActive_IsTrueForTheActiveLoadersTypeAndItsBaseTypes()
    {
        // PhoneLoader derives from HandheldLoader, so the asserts need a match for any base type
        // of the active loader; HeadsetLoader shares only XRLoader with it.
        SetActiveLoader(new PhoneLoader());

        Assert.True(XRManagerUtility.IsLoaderActive<PhoneLoader>());
        Assert.True(XRManagerUtility.IsLoaderActive<HandheldLoader>());
        Assert.False(XRManagerUtility.IsLoaderActive<HeadsetLoader>());
    }

    [Fact]
    public void IsLoaderActive_IsFalseForEachMissingLink()
    {
        // Each step breaks one link: no settings, then settings with no Manager, then a Manager
        // whose activeLoader is null; each must return false rather than throw.
        XRGeneralSettings.Instance = null;
        Assert.False(XRManagerUtility.IsLoaderActive<PhoneLoader>());
        XRGeneralSettings.Instance = new XRGeneralSettings();
        Assert.False(XRManagerUtility.IsLoaderActive<PhoneLoader>());
        SetActiveLoader(null);
        Assert.False(XRManagerUtility.IsLoaderActive<PhoneLoader>());
    }
}
