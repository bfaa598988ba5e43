namespace Zalmetro.VirtualWorldObjects
{
    public enum ActivationType
    {
        // Summary:
        //     No activation type.
        Nothing = 0,
        //
        // Summary:
        //     Avatar intended activity only on touch.
        Touch = 1,
        //
        // Summary:
        //     Avatar activity only on click.
        Click = 2,
        //
        // Summary:
        //     Avatar activity when approached to object range.
        Approach = 3,
        //
        // Summary:
        //     Avatar activity for sitting on head location.
        AttachHead = 4,
        //
        // Summary:
        //     Avatar activity for sitting on right hand location.
        AttachRightHand = 5,
        //
        // Summary:
        //     Avatar activity for sitting on left hand location.
        AttachLeftHand = 6,
        //
        // Summary:
        //     Avatar activity for sitting on back location.
        AttachBack = 7,
        //
        // Summary:
        //     Avatar activity for sitting on chest location.
        AttachChest = 8,
        //
        // Summary:
        //     Avatar activity for sitting on left foot location.
        AttachLeftFoot = 9,
        //
        // Summary:
        //     Avatar activity for sitting on right foot location.
        AttachRightFoot = 10,
    }
}
