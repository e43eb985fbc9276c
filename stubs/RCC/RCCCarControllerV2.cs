// Stand-in for the RCC car controller asset (outside code): a speed worked out from how far the
// truck moved (SpeedFromMotion). There is no driving model.
public class RCCCarControllerV2 : SpeedFromMotion
{
}
