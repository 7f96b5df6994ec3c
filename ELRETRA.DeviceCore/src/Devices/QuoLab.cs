/*
 * Builds one fixed device description and hands it to the DeviceDefinition base constructor;
 * nothing here runs later or keeps state of its own. The text of a reading is checked per unit by
 * a regular expression, then given a number of decimal places and a minimum and maximum. The
 * single TCP transport carries a POCT1-A2 protocol definition in two parts. One is a capability
 * set built from ten PoctCommandDefinitions command types. The other is a checker model given two
 * lists of DEV identification lines. The constructor body runs after the base constructor has
 * taken all of these arguments.
 */
using System.Text.RegularExpressions;
using ELRETRA.DeviceCore.Materials;
using ELRETRA.DeviceCore.Materials.QcMaterials;
using ELRETRA.DeviceCore.Results;
using ELRETRA.DeviceCore.Results.Quantitative;
using ELRETRA.DeviceCore.Transport;
using ELRETRA.DeviceCore.Transport.Configuration;
using ELRETRA.DeviceCore.Transport.Protocol;
using ELRETRA.DeviceCore.Units;
using Solrilor.Soldatia.Core.Options;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using ELRETRA.DeviceCore.Materials.Shared;
using DeviceType = ELRETRA.DeviceCore.DeviceType;
using ProtocolType = ELRETRA.DeviceCore.Transport.Protocol.ProtocolType;
using Quantitative = ELRETRA.DeviceCore.Results.Quantitative;
using TransportType = ELRETRA.DeviceCore.Transport.TransportType;

namespace ELRETRA.DeviceCore.Devices;

/// <summary>
/// Device definition for the QuoLab HbA1c analyzer. The class holds no state of its own beyond what
/// it passes to the base constructor and the operator limit set in its body. Every rule here is
/// fixed data: the accepted result text per unit, the secondary units, the quality-control levels,
/// the two icons and the single TCP link using POCT1-A2. Changing any argument changes how every
/// QuoLab result and connection is handled, so keep the three unit entries and the secondary unit
/// list in step when adding or removing a unit.
/// </summary>
public class QuoLab : DeviceDefinition
{
    /// <summary>
    /// Each format regex is anchored at both ends. With RegexOptions.ECMAScript, \d matches only
    /// the ASCII digits 0 to 9. For the two percent units, "6.5", "12" and ".5" match, while "5."
    /// and "6.55" do not, because at most one digit may follow the point. A three-digit value such
    /// as "100" also fails for these units. The IFCC pattern needs two or three leading digits, so
    /// "48" and "140.5" match, or else a single digit with an optional leading point. The secondary
    /// list holds six units, Unit.None among them. The capability builder gets ten AddCapability
    /// calls before Build is called once.
    /// </summary>
    public QuoLab() : base(
        DeviceType.QuoLab,
        new Dictionary<ResultType, ResultFormat>
        {
            {
                ResultType.HbA1c, new QuantitativeResult(
                    new Dictionary<Unit, QuantitativeResultFormat>
                    {
                        {
                            Unit.PercentDcct, new QuantitativeResultFormat(
                                new Regex("^(\\d{1,2}(\\.\\d{1})?|\\.?\\d{1})$", RegexOptions.ECMAScript),
                                decimalPlaces: 1,
                                minimum: 4, maximum: 15)
                        },
                        {
                            Unit.PercentJds, new QuantitativeResultFormat(
                                new Regex("^(\\d{1,2}(\\.\\d{1})?|\\.?\\d{1})$", RegexOptions.ECMAScript),
                                decimalPlaces: 1,
                                minimum: 3.6m,
                                maximum: 14.8m)
                        },
                        {
                            Unit.MmolPerMolIfcc, new QuantitativeResultFormat(
                                new Regex("^(\\d{2,3}(\\.\\d{1})?|\\.?\\d{1})$", RegexOptions.ECMAScript),
                                decimalPlaces: 1,
                                minimum: 20.2m, maximum: 140.5m)
                        }
                    }
                )
            }
        },
        false,
        20,
        25,
        false,
        true,
        false,
        new Dictionary<ResultType, SecondaryResult>
        {
            {
                ResultType.HbA1c, new Quantitative.QuantitativeSecondaryResult(
                    new[] {Unit.None, Unit.PercentDcct, Unit.PercentJds, Unit.MmolPerMolIfcc,Unit.MmolPerLitreEag,Unit.MilligramPerDecilitreEag}, ResultType.HbA1c)
            }
        },
        false,
        false,
        false,
        false,
        true,
        MaterialGroup.QuoLab,
        new[] { QCMaterialLevel.FirstAndSecond },
        null,
        7,
        6,
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB3aWR0aD0iMjBwdCIgaGVpZ2h0PSIxM3B0IiB2aWV3Qm94PSIwIDAgMjAgMTMiIHZlcnNpb249IjEuMSI+CjxnIGlkPSJzdXJmYWNlMSI+CjxwYXRoIHN0eWxlPSJmaWxsOm5vbmU7c3Ryb2tlLXdpZHRoOjI7c3Ryb2tlLWxpbmVjYXA6YnV0dDtzdHJva2UtbGluZWpvaW46bWl0ZXI7c3Ryb2tlOnJnYigxMDAlLDEwMCUsMTAwJSk7c3Ryb2tlLW9wYWNpdHk6MTtzdHJva2UtbWl0ZXJsaW1pdDoxMDsiIGQ9Ik0gMjY3NS40MjI3NzQgOTQ0LjEyNjYyMiBDIDI2NjAuMTk2NDA2IDkyNi40MTUwODMgMjY1NS4wODE3NTcgOTI1LjMxODkyOSAyNjQ3Ljc5MTkxMyA5MjQuMjgwNDY3IEMgMjY0MC4zODQ0OTEgOTIzLjI5OTY5OCAyNjI4LjUwOTEgOTI1LjA4ODE1OSAyNjI4LjUwOTEgOTI1LjA4ODE1OSBDIDI2MTQuODExMjQ4IDkyOC4wODgxNiAyNjAwLjQwNzkyNiA5MjAuOTkyMDA1IDI1OTQuNTI5MDIgOTIwLjgxODkyOCBDIDI1ODguNzA4OTAyIDkyMC40NzI3NzUgMjQ0My4zODIzMzIgOTA2LjkxNTA4MiAyNDQzLjM4MjMzMiA5MDYuOTE1MDgyIEMgMjQxMy45ODc4IDkyMi4zNzY2MjEgMjM5OS44MTk2MzUgMTA1MC45MTUwODkgMjM5OS44MTk2MzUgMTA1MC45MTUwODkgQyAyMzk4Ljg3OTAxIDEwNTguMTg0MzIgMjM5OS41ODQ0NzggMTA1OC40NzI3ODIgMjQwMS44MTg0NjMgMTA2MC4zMTg5MzYgQyAyNDAzLjQwNTc2OCAxMDYxLjQ3Mjc4MiAyNDExLjgxMjYwNCAxMDYzLjA4ODE2NyAyNDEwLjU3ODAzNCAxMDYzLjcyMjc4MiBDIDI0MDkuNDAyMjUyIDEwNjQuMjk5NzA1IDI0MDguNTc5MjA2IDEwNjUuNjI2NjI4IDI0MDguNTc5MjA2IDEwNjYuODk1ODU5IEMgMjQwOC42OTY3ODQgMTA2OS43MjI3ODIgMjQwOS4xMDgzMDcgMTA3NC4yMjI3ODMgMjQxMC41NzgwMzQgMTA3NS4zMTg5MzcgQyAyNDEyLjg3MDgwNyAxMDc2LjgxODkzNyAyNDk0LjU4NzYwOCAxMDg0LjMxODkzNyAyNDk2LjgyMTU5MyAxMDg0LjcyMjc4MyBDIDI0OTkuOTk2MjAyIDEwODUuMjk5NzA2IDI2MTkuMjIwNDI3IDEwOTYuNjA3Mzk5IDI2MTkuMjIwNDI3IDEwOTYuNjA3Mzk5IEMgMjYxOS4yMjA0MjcgMTA5Ni42MDczOTkgMjY0Mi45NzEyMSAxMDgyLjI5OTcwNiAyNjQzLjc5NDI1NyAxMDc5LjI5OTcwNiBDIDI2NDMuOTExODM1IDEwNzguNzgwNDc1IDI2NzYuODkyNTAxIDEwNzQuNzk5NzA2IDI2NzcuNzc0MzM3IDEwNzQuNzk5NzA2IEMgMjY3OS4zMDI4NTIgMTA3NC43OTk3MDYgMjY4My40MTgwODcgMTA3MS41MTEyNDQgMjY4My40MTgwODcgMTA3MS41MTEyNDQgQyAyNjgzLjQxODA4NyAxMDcxLjUxMTI0NCAyNjk0LjgyMzE2NiAxMDU2LjI4MDQ3NCAyNjk3LjgyMTQwOCAxMDE1LjQ5MjAxIEMgMjcwMC45OTYwMTggOTc0LjQ3Mjc3NyAyNjc1LjQyMjc3NCA5NDQuMTI2NjIyIDI2NzUuNDIyNzc0IDk0NC4xMjY2MjIgWiBNIDI2NzUuNDIyNzc0IDk0NC4xMjY2MjIgIiB0cmFuc2Zvcm09Im1hdHJpeCgwLjA2NjQ0NTIsMCwwLDAuMDY3NzA4MywtMTU5LjM2MjY5NiwtNjEuMzM1MzkzKSIvPgo8cGF0aCBzdHlsZT0iZmlsbDpub25lO3N0cm9rZS13aWR0aDoyO3N0cm9rZS1saW5lY2FwOmJ1dHQ7c3Ryb2tlLWxpbmVqb2luOm1pdGVyO3N0cm9rZTpyZ2IoMTAwJSwxMDAlLDEwMCUpO3N0cm9rZS1vcGFjaXR5OjE7c3Ryb2tlLW1pdGVybGltaXQ6MTA7IiBkPSJNIDI0MDEuMjg5MzYxIDEwNTIuODE4OTM1IEMgMjQwMS4yODkzNjEgMTA1Mi44MTg5MzUgMjQ4Ni40NzQ3MTcgMTA2Ny44NzY2MjggMjUwNC44MTY5MDYgMTA2Ny44MTg5MzYgQyAyNTA1LjExMDg1MSAxMDY3LjgxODkzNiAyNTA1LjQwNDc5NiAxMDY3LjgxODkzNiAyNTA1LjY5ODc0MiAxMDY3LjgxODkzNiBMIDI1NjUuMDc1Njk4IDEwNzAuODE4OTM2IEMgMjU2NS4wNzU2OTggMTA3MC44MTg5MzYgMjY3MS4zMDc1NCAxMDcxLjEwNzM5OCAyNjc2LjEyODI0MyAxMDY3LjAxMTI0NCBDIDI2ODAuODkwMTU3IDEwNjIuOTE1MDkgMjY5MS4yOTU4MjIgMTA1Mi4yOTk3MDUgMjY5MS41ODk3NjcgMTA0Ni4wMTEyNDMgIiB0cmFuc2Zvcm09Im1hdHJpeCgwLjA2NjQ0NTIsMCwwLDAuMDY3NzA4MywtMTU5LjM2MjY5NiwtNjEuMzM1MzkzKSIvPgo8cGF0aCBzdHlsZT0iZmlsbDpub25lO3N0cm9rZS13aWR0aDoyO3N0cm9rZS1saW5lY2FwOmJ1dHQ7c3Ryb2tlLWxpbmVqb2luOm1pdGVyO3N0cm9rZTpyZ2IoMTAwJSwxMDAlLDEwMCUpO3N0cm9rZS1vcGFjaXR5OjE7c3Ryb2tlLW1pdGVybGltaXQ6MTA7IiBkPSJNIDI1OTMuNDcwODE3IDkyMy4wMTEyMzYgQyAyNTkzLjQ3MDgxNyA5MjMuMDExMjM2IDI1ODAuNDc4NDMzIDk2OS4yODA0NjkgMjU3OS4xMjYyODUgOTgwLjgxODkzMiBDIDI1NzkuMTI2Mjg1IDk4MC44MTg5MzIgMjU3MC40ODQyOTIgMTAzNC40NzI3ODEgMjU3MS4xODk3NjEgMTAzNC45OTIwMTEgQyAyNTcyLjAxMjgwOCAxMDM1LjUxMTI0MiAyNjc1LjQyMjc3NCAxMDM0LjAxMTI0MiAyNjgyLjE4MzUxNyAxMDMwLjg5NTg1NyBDIDI2ODkuMDAzMDQ4IDEwMjcuNzgwNDczIDI2OTkuNTg1MDggOTk4Ljg3NjYyNSAyNjk3LjI5MjMwNiA5OTUuODc2NjI1ICIgdHJhbnNmb3JtPSJtYXRyaXgoMC4wNjY0NDUyLDAsMCwwLjA2NzcwODMsLTE1OS4zNjI2OTYsLTYxLjMzNTM5MykiLz4KPHBhdGggc3R5bGU9ImZpbGw6bm9uZTtzdHJva2Utd2lkdGg6MjtzdHJva2UtbGluZWNhcDpidXR0O3N0cm9rZS1saW5lam9pbjptaXRlcjtzdHJva2U6cmdiKDEwMCUsMTAwJSwxMDAlKTtzdHJva2Utb3BhY2l0eToxO3N0cm9rZS1taXRlcmxpbWl0OjEwOyIgZD0iTSAyNDY0LjcyMjc2MyA5NDMuMDg4MTYgTCAyNTU0LjAyMzM1NCA5NTEuMjgwNDY5IEMgMjU1NS40OTMwOCA5NTEuMzk1ODUzIDI1NTYuNDkyNDk0IDk1Mi43ODA0NjkgMjU1Ni4xOTg1NDkgOTU0LjI4MDQ2OSBMIDI1NDkuMzIwMjI4IDk4Ni40NzI3NzggQyAyNTQ5LjAyNjI4MyA5ODguMDg4MTYzIDI1NDcuMzgwMTg5IDk4OS4xODQzMTcgMjU0NS43OTI4ODUgOTg5LjAxMTI0IEMgMjUyOS44MDIyNTkgOTg3LjIyMjc3OCAyNDU0LjE5OTUyIDk3OS44OTU4NTUgMjQ1MS45MDY3NDcgOTgwLjcwMzU0NyBDIDI0NTAuNzg5NzU1IDk4MS4xMDczOTMgMjQ1OC40OTExMjIgOTUzLjcwMzU0NiAyNDYxLjYwNjk0MyA5NDUuMTA3MzkxIEMgMjQ2Mi4wNzcyNTUgOTQzLjc4MDQ2OCAyNDYzLjM3MDYxNSA5NDIuOTcyNzc2IDI0NjQuNzIyNzYzIDk0My4wODgxNiBaIE0gMjQ2NC43MjI3NjMgOTQzLjA4ODE2ICIgdHJhbnNmb3JtPSJtYXRyaXgoMC4wNjY0NDUyLDAsMCwwLjA2NzcwODMsLTE1OS4zNjI2OTYsLTYxLjMzNTM5MykiLz4KPHBhdGggc3R5bGU9ImZpbGw6bm9uZTtzdHJva2Utd2lkdGg6MjtzdHJva2UtbGluZWNhcDpidXR0O3N0cm9rZS1saW5lam9pbjptaXRlcjtzdHJva2U6cmdiKDEwMCUsMTAwJSwxMDAlKTtzdHJva2Utb3BhY2l0eToxO3N0cm9rZS1taXRlcmxpbWl0OjEwOyIgZD0iTSAyNjAyLjk5NDY0NSA5MjAuMTg0MzEzIEMgMjYwMi45OTQ2NDUgOTE5LjcyMjc3NSAyNjAzLjExMjIyMyA5MTkuMzc2NjIxIDI2MDMuMTcxMDEzIDkxOC45MTUwODIgQyAyNjAzLjI4ODU5MSA5MTcuNzAzNTQ0IDI2MDMuNTIzNzQ3IDkxNS42MjY2MjEgMjYwNS4yMjg2MyA5MTMuNjA3MzkgQyAyNjA3LjIyNzQ1OCA5MTEuMTg0MzEzIDI2MDcuMjg2MjQ3IDkxMC42MDczODkgMjYyMS41NzE5OSA5MTQuMDExMjM2IEMgMjYzNS45NzUzMTEgOTE3LjQxNTA4MiAyNjQzLjc5NDI1NyA5MjEuNjI2NjIxIDI2NDYuMzIyMTg3IDkyMy4wMTEyMzYgQyAyNjQ4Ljc5MTMyNyA5MjQuMzk1ODUyIDI2NDcuNjc0MzM1IDkyNC4yODA0NjcgMjY0Ny42NzQzMzUgOTI0LjI4MDQ2NyBMIDI2MzguNjc5NjA4IDkyNC4yODA0NjcgTCAyNjMxLjk3NzY1NSA5MjQuNjI2NjIxIEMgMjYzMS45MTg4NjYgOTI0LjYyNjYyMSAyNjMxLjkxODg2NiA5MjQuNjI2NjIxIDI2MzEuODAxMjg3IDkyNC42MjY2MjEgTCAyNjI1LjI3NTcwMSA5MjUuNDkyMDA2IEMgMjYyNS4yMTY5MTIgOTI1LjQ5MjAwNiAyNjI1LjA5OTMzNCA5MjUuNDkyMDA2IDI2MjQuOTgxNzU2IDkyNS40OTIwMDYgTCAyNjE2LjUxNjEzIDkyNS4zNzY2MjEgQyAyNjE2LjM5ODU1MiA5MjUuMzc2NjIxIDI2MTYuMjgwOTc0IDkyNS4zNzY2MjEgMjYxNi4yMjIxODUgOTI1LjM3NjYyMSBMIDI2MDQuNjk5NTI4IDkyMy4wMTEyMzYgQyAyNjA0LjQwNTU4MyA5MjIuODk1ODUyIDI2MDQuMTExNjM4IDkyMi43ODA0NjcgMjYwMy44NzY0ODEgOTIyLjYwNzM5IEwgMjYwMy41ODI1MzYgOTIyLjQ5MjAwNSBDIDI2MDIuNDA2NzU1IDkyMi40OTIwMDUgMjYwMi44NzcwNjcgOTIxLjI4MDQ2NyAyNjAyLjk5NDY0NSA5MjAuMTg0MzEzIFogTSAyNjAyLjk5NDY0NSA5MjAuMTg0MzEzICIgdHJhbnNmb3JtPSJtYXRyaXgoMC4wNjY0NDUyLDAsMCwwLjA2NzcwODMsLTE1OS4zNjI2OTYsLTYxLjMzNTM5MykiLz4KPC9nPgo8L3N2Zz4K",
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB3aWR0aD0iMjBwdCIgaGVpZ2h0PSIxM3B0IiB2aWV3Qm94PSIwIDAgMjAgMTMiIHZlcnNpb249IjEuMSI+CjxnIGlkPSJzdXJmYWNlMSIgc3Ryb2tlPSJncmV5Ij4KPHBhdGggc3R5bGU9ImZpbGw6bm9uZTtzdHJva2Utd2lkdGg6MjtzdHJva2UtbGluZWNhcDpidXR0O3N0cm9rZS1saW5lam9pbjptaXRlcjtzdHJva2Utb3BhY2l0eToxO3N0cm9rZS1taXRlcmxpbWl0OjEwOyIgZD0iTSAyNjc1LjQyMjc3NCA5NDQuMTI2NjIyIEMgMjY2MC4xOTY0MDYgOTI2LjQxNTA4MyAyNjU1LjA4MTc1NyA5MjUuMzE4OTI5IDI2NDcuNzkxOTEzIDkyNC4yODA0NjcgQyAyNjQwLjM4NDQ5MSA5MjMuMjk5Njk4IDI2MjguNTA5MSA5MjUuMDg4MTU5IDI2MjguNTA5MSA5MjUuMDg4MTU5IEMgMjYxNC44MTEyNDggOTI4LjA4ODE2IDI2MDAuNDA3OTI2IDkyMC45OTIwMDUgMjU5NC41MjkwMiA5MjAuODE4OTI4IEMgMjU4OC43MDg5MDIgOTIwLjQ3Mjc3NSAyNDQzLjM4MjMzMiA5MDYuOTE1MDgyIDI0NDMuMzgyMzMyIDkwNi45MTUwODIgQyAyNDEzLjk4NzggOTIyLjM3NjYyMSAyMzk5LjgxOTYzNSAxMDUwLjkxNTA4OSAyMzk5LjgxOTYzNSAxMDUwLjkxNTA4OSBDIDIzOTguODc5MDEgMTA1OC4xODQzMiAyMzk5LjU4NDQ3OCAxMDU4LjQ3Mjc4MiAyNDAxLjgxODQ2MyAxMDYwLjMxODkzNiBDIDI0MDMuNDA1NzY4IDEwNjEuNDcyNzgyIDI0MTEuODEyNjA0IDEwNjMuMDg4MTY3IDI0MTAuNTc4MDM0IDEwNjMuNzIyNzgyIEMgMjQwOS40MDIyNTIgMTA2NC4yOTk3MDUgMjQwOC41NzkyMDYgMTA2NS42MjY2MjggMjQwOC41NzkyMDYgMTA2Ni44OTU4NTkgQyAyNDA4LjY5Njc4NCAxMDY5LjcyMjc4MiAyNDA5LjEwODMwNyAxMDc0LjIyMjc4MyAyNDEwLjU3ODAzNCAxMDc1LjMxODkzNyBDIDI0MTIuODcwODA3IDEwNzYuODE4OTM3IDI0OTQuNTg3NjA4IDEwODQuMzE4OTM3IDI0OTYuODIxNTkzIDEwODQuNzIyNzgzIEMgMjQ5OS45OTYyMDIgMTA4NS4yOTk3MDYgMjYxOS4yMjA0MjcgMTA5Ni42MDczOTkgMjYxOS4yMjA0MjcgMTA5Ni42MDczOTkgQyAyNjE5LjIyMDQyNyAxMDk2LjYwNzM5OSAyNjQyLjk3MTIxIDEwODIuMjk5NzA2IDI2NDMuNzk0MjU3IDEwNzkuMjk5NzA2IEMgMjY0My45MTE4MzUgMTA3OC43ODA0NzUgMjY3Ni44OTI1MDEgMTA3NC43OTk3MDYgMjY3Ny43NzQzMzcgMTA3NC43OTk3MDYgQyAyNjc5LjMwMjg1MiAxMDc0Ljc5OTcwNiAyNjgzLjQxODA4NyAxMDcxLjUxMTI0NCAyNjgzLjQxODA4NyAxMDcxLjUxMTI0NCBDIDI2ODMuNDE4MDg3IDEwNzEuNTExMjQ0IDI2OTQuODIzMTY2IDEwNTYuMjgwNDc0IDI2OTcuODIxNDA4IDEwMTUuNDkyMDEgQyAyNzAwLjk5NjAxOCA5NzQuNDcyNzc3IDI2NzUuNDIyNzc0IDk0NC4xMjY2MjIgMjY3NS40MjI3NzQgOTQ0LjEyNjYyMiBaIE0gMjY3NS40MjI3NzQgOTQ0LjEyNjYyMiAiIHRyYW5zZm9ybT0ibWF0cml4KDAuMDY2NDQ1MiwwLDAsMC4wNjc3MDgzLC0xNTkuMzYyNjk2LC02MS4zMzUzOTMpIi8+CjxwYXRoIHN0eWxlPSJmaWxsOm5vbmU7c3Ryb2tlLXdpZHRoOjI7c3Ryb2tlLWxpbmVjYXA6YnV0dDtzdHJva2UtbGluZWpvaW46bWl0ZXI7c3Ryb2tlLW9wYWNpdHk6MTtzdHJva2UtbWl0ZXJsaW1pdDoxMDsiIGQ9Ik0gMjQwMS4yODkzNjEgMTA1Mi44MTg5MzUgQyAyNDAxLjI4OTM2MSAxMDUyLjgxODkzNSAyNDg2LjQ3NDcxNyAxMDY3Ljg3NjYyOCAyNTA0LjgxNjkwNiAxMDY3LjgxODkzNiBDIDI1MDUuMTEwODUxIDEwNjcuODE4OTM2IDI1MDUuNDA0Nzk2IDEwNjcuODE4OTM2IDI1MDUuNjk4NzQyIDEwNjcuODE4OTM2IEwgMjU2NS4wNzU2OTggMTA3MC44MTg5MzYgQyAyNTY1LjA3NTY5OCAxMDcwLjgxODkzNiAyNjcxLjMwNzU0IDEwNzEuMTA3Mzk4IDI2NzYuMTI4MjQzIDEwNjcuMDExMjQ0IEMgMjY4MC44OTAxNTcgMTA2Mi45MTUwOSAyNjkxLjI5NTgyMiAxMDUyLjI5OTcwNSAyNjkxLjU4OTc2NyAxMDQ2LjAxMTI0MyAiIHRyYW5zZm9ybT0ibWF0cml4KDAuMDY2NDQ1MiwwLDAsMC4wNjc3MDgzLC0xNTkuMzYyNjk2LC02MS4zMzUzOTMpIi8+CjxwYXRoIHN0eWxlPSJmaWxsOm5vbmU7c3Ryb2tlLXdpZHRoOjI7c3Ryb2tlLWxpbmVjYXA6YnV0dDtzdHJva2UtbGluZWpvaW46bWl0ZXI7c3Ryb2tlLW9wYWNpdHk6MTtzdHJva2UtbWl0ZXJsaW1pdDoxMDsiIGQ9Ik0gMjU5My40NzA4MTcgOTIzLjAxMTIzNiBDIDI1OTMuNDcwODE3IDkyMy4wMTEyMzYgMjU4MC40Nzg0MzMgOTY5LjI4MDQ2OSAyNTc5LjEyNjI4NSA5ODAuODE4OTMyIEMgMjU3OS4xMjYyODUgOTgwLjgxODkzMiAyNTcwLjQ4NDI5MiAxMDM0LjQ3Mjc4MSAyNTcxLjE4OTc2MSAxMDM0Ljk5MjAxMSBDIDI1NzIuMDEyODA4IDEwMzUuNTExMjQyIDI2NzUuNDIyNzc0IDEwMzQuMDExMjQyIDI2ODIuMTgzNTE3IDEwMzAuODk1ODU3IEMgMjY4OS4wMDMwNDggMTAyNy43ODA0NzMgMjY5OS41ODUwOCA5OTguODc2NjI1IDI2OTcuMjkyMzA2IDk5NS44NzY2MjUgIiB0cmFuc2Zvcm09Im1hdHJpeCgwLjA2NjQ0NTIsMCwwLDAuMDY3NzA4MywtMTU5LjM2MjY5NiwtNjEuMzM1MzkzKSIvPgo8cGF0aCBzdHlsZT0iZmlsbDpub25lO3N0cm9rZS13aWR0aDoyO3N0cm9rZS1saW5lY2FwOmJ1dHQ7c3Ryb2tlLWxpbmVqb2luOm1pdGVyO3N0cm9rZS1vcGFjaXR5OjE7c3Ryb2tlLW1pdGVybGltaXQ6MTA7IiBkPSJNIDI0NjQuNzIyNzYzIDk0My4wODgxNiBMIDI1NTQuMDIzMzU0IDk1MS4yODA0NjkgQyAyNTU1LjQ5MzA4IDk1MS4zOTU4NTMgMjU1Ni40OTI0OTQgOTUyLjc4MDQ2OSAyNTU2LjE5ODU0OSA5NTQuMjgwNDY5IEwgMjU0OS4zMjAyMjggOTg2LjQ3Mjc3OCBDIDI1NDkuMDI2MjgzIDk4OC4wODgxNjMgMjU0Ny4zODAxODkgOTg5LjE4NDMxNyAyNTQ1Ljc5Mjg4NSA5ODkuMDExMjQgQyAyNTI5LjgwMjI1OSA5ODcuMjIyNzc4IDI0NTQuMTk5NTIgOTc5Ljg5NTg1NSAyNDUxLjkwNjc0NyA5ODAuNzAzNTQ3IEMgMjQ1MC43ODk3NTUgOTgxLjEwNzM5MyAyNDU4LjQ5MTEyMiA5NTMuNzAzNTQ2IDI0NjEuNjA2OTQzIDk0NS4xMDczOTEgQyAyNDYyLjA3NzI1NSA5NDMuNzgwNDY4IDI0NjMuMzcwNjE1IDk0Mi45NzI3NzYgMjQ2NC43MjI3NjMgOTQzLjA4ODE2IFogTSAyNDY0LjcyMjc2MyA5NDMuMDg4MTYgIiB0cmFuc2Zvcm09Im1hdHJpeCgwLjA2NjQ0NTIsMCwwLDAuMDY3NzA4MywtMTU5LjM2MjY5NiwtNjEuMzM1MzkzKSIvPgo8cGF0aCBzdHlsZT0iZmlsbDpub25lO3N0cm9rZS13aWR0aDoyO3N0cm9rZS1saW5lY2FwOmJ1dHQ7c3Ryb2tlLWxpbmVqb2luOm1pdGVyO3N0cm9rZS1vcGFjaXR5OjE7c3Ryb2tlLW1pdGVybGltaXQ6MTA7IiBkPSJNIDI2MDIuOTk0NjQ1IDkyMC4xODQzMTMgQyAyNjAyLjk5NDY0NSA5MTkuNzIyNzc1IDI2MDMuMTEyMjIzIDkxOS4zNzY2MjEgMjYwMy4xNzEwMTMgOTE4LjkxNTA4MiBDIDI2MDMuMjg4NTkxIDkxNy43MDM1NDQgMjYwMy41MjM3NDcgOTE1LjYyNjYyMSAyNjA1LjIyODYzIDkxMy42MDczOSBDIDI2MDcuMjI3NDU4IDkxMS4xODQzMTMgMjYwNy4yODYyNDcgOTEwLjYwNzM4OSAyNjIxLjU3MTk5IDkxNC4wMTEyMzYgQyAyNjM1Ljk3NTMxMSA5MTcuNDE1MDgyIDI2NDMuNzk0MjU3IDkyMS42MjY2MjEgMjY0Ni4zMjIxODcgOTIzLjAxMTIzNiBDIDI2NDguNzkxMzI3IDkyNC4zOTU4NTIgMjY0Ny42NzQzMzUgOTI0LjI4MDQ2NyAyNjQ3LjY3NDMzNSA5MjQuMjgwNDY3IEwgMjYzOC42Nzk2MDggOTI0LjI4MDQ2NyBMIDI2MzEuOTc3NjU1IDkyNC42MjY2MjEgQyAyNjMxLjkxODg2NiA5MjQuNjI2NjIxIDI2MzEuOTE4ODY2IDkyNC42MjY2MjEgMjYzMS44MDEyODcgOTI0LjYyNjYyMSBMIDI2MjUuMjc1NzAxIDkyNS40OTIwMDYgQyAyNjI1LjIxNjkxMiA5MjUuNDkyMDA2IDI2MjUuMDk5MzM0IDkyNS40OTIwMDYgMjYyNC45ODE3NTYgOTI1LjQ5MjAwNiBMIDI2MTYuNTE2MTMgOTI1LjM3NjYyMSBDIDI2MTYuMzk4NTUyIDkyNS4zNzY2MjEgMjYxNi4yODA5NzQgOTI1LjM3NjYyMSAyNjE2LjIyMjE4NSA5MjUuMzc2NjIxIEwgMjYwNC42OTk1MjggOTIzLjAxMTIzNiBDIDI2MDQuNDA1NTgzIDkyMi44OTU4NTIgMjYwNC4xMTE2MzggOTIyLjc4MDQ2NyAyNjAzLjg3NjQ4MSA5MjIuNjA3MzkgTCAyNjAzLjU4MjUzNiA5MjIuNDkyMDA1IEMgMjYwMi40MDY3NTUgOTIyLjQ5MjAwNSAyNjAyLjg3NzA2NyA5MjEuMjgwNDY3IDI2MDIuOTk0NjQ1IDkyMC4xODQzMTMgWiBNIDI2MDIuOTk0NjQ1IDkyMC4xODQzMTMgIiB0cmFuc2Zvcm09Im1hdHJpeCgwLjA2NjQ0NTIsMCwwLDAuMDY3NzA4MywtMTU5LjM2MjY5NiwtNjEuMzM1MzkzKSIvPgo8L2c+Cjwvc3ZnPgo=",
        new[]
        {
            new TransportDefinition(
                TransportType.Tcp,
                EmptyTransportConfiguration.Empty,
                new ProtocolDefinition(
                    ProtocolType.POCT1_A2,
                    new ProtocolCapabilitiesBuilder(typeof(PoctCommandDefinitions), false)
                        .AddCapability<PoctCommandDefinitions.SaveHello>()
                        .AddCapability<PoctCommandDefinitions.SavePatientObservation>()
                        .AddCapability<PoctCommandDefinitions.SaveNonPatientObservation>()
                        .AddCapability<PoctCommandDefinitions.LoadCurrentDateTime>()
                        .AddCapability<PoctCommandDefinitions.LoadCommentList>()
                        .AddCapability<PoctCommandDefinitions.LoadPatientList>()
                        .AddCapability<PoctCommandDefinitions.LoadOperatorList>()
                        .AddCapability<PoctCommandDefinitions.LoadConfiguration>()
                        .AddCapability<PoctCommandDefinitions.LoadQCMaterialList>()
                        .AddCapability<PoctCommandDefinitions.LoadTestMaterialList>()
                        .Build(),
                    new ProtocolCheckerModel(
                        new[] { "DEV.model_id V=\"0110-1000\"" },
                        new[]
                        {
                            "DEV.model_id V=\"0108-1000\"",
                            "DEV.device_name V=\"OLO\"",
                            "DEV.model_id V=\"5312-0000-0000\"",
                            "DEV.vendor_id V=\"Telrivel\"",
                            "DEV.model_id V=\"A0297\""
                        })),
                true,
                false,
                null)
        })
    {
        // Up to 1000 operators can be assigned to one QuoLab. This is set in the constructor body,
        // after the base constructor has run, because it is not one of the base constructor's
        // arguments.
        MaximumOperatorsAssigned = 1000;
    }
}
