/*
 * Declares the fixed profile for the XpreciaPrime device type. It sets text patterns for two
 * quantitative results, a QC material group with two levels, and two SVG icons embedded as base64
 * data URIs. It also sets one TCP transport that speaks POCT1-A2 and six extra fields stored per
 * operator. Every value is passed to the DeviceDefinition base constructor or set through the
 * OperatorExtensions initializer. The only code that runs after construction is the DecodeToDevice
 * lambdas, which pass an operator field value through unchanged or map it to a device code.
 */
using ELRETRA.DeviceCore.Materials.QcMaterials;
using ELRETRA.DeviceCore.Materials.Shared;
using ELRETRA.DeviceCore.Operators;
using ELRETRA.DeviceCore.Results;
using ELRETRA.DeviceCore.Results.Quantitative;
using ELRETRA.DeviceCore.Transport;
using ELRETRA.DeviceCore.Transport.Configuration;
using ELRETRA.DeviceCore.Transport.Protocol;
using ELRETRA.DeviceCore.Units;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using System.Text.RegularExpressions;

namespace ELRETRA.DeviceCore.Devices;

/// <summary>
/// The constructor takes no arguments, so every XpreciaPrime instance carries the same settings.
/// The base arguments are positional, and many are bare true, false, 0 or null literals. Swapping
/// two of the same type still compiles but silently changes what the device definition says, so
/// keep their order exactly when editing.
/// </summary>
public class XpreciaPrime : DeviceDefinition
{
    /// <summary>
    /// INR is keyed to Unit.Empty and must be one digit with an optional one-digit fraction, or an
    /// optional leading dot then one digit: "2", "2.5" and ".5" pass, while "10" and "2.55" fail.
    /// ECMAScript mode limits \d to ASCII 0-9. Prothrombin time, in Unit.Seconds, takes one or two
    /// digits, so "7" and "42" pass while "100" and "4.5" fail. The TCP transport registers seven
    /// POCT1-A2 commands: hello, events, patient and non-patient observations, current date-time,
    /// patient list and operator list. Its checker model gets one model_id string and five other
    /// DEV identifier strings.
    /// </summary>
    public XpreciaPrime() : base(DeviceType.XpreciaPrime, new Dictionary<ResultType, ResultFormat>
    {
        [ResultType.INR] = new QuantitativeResult(new Dictionary<Unit, QuantitativeResultFormat>
        {
            [Unit.Empty] = new QuantitativeResultFormat(
                new Regex(@"^(\d{1}(\.\d{1})?|\.?\d{1})$", RegexOptions.ECMAScript), 1, 0.5m, 5m)
        }),

        [ResultType.ProthrombinTime] = new QuantitativeResult(new Dictionary<Unit, QuantitativeResultFormat>
        {
            [Unit.Seconds] = new QuantitativeResultFormat(new Regex(@"^(\d{1,2})$", RegexOptions.ECMAScript),
                0, 5m, 50m)
        })
    }, true, 0, 0,
        false, true, false, null, false, false, false, false,
        false, MaterialGroup.XpreciaPrime, new[]
        {
            QCMaterialLevel.First, QCMaterialLevel.Second
        }, null, 20, 20, "data:image/svg+xml;base64," +
                         "PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iTGF5ZXJfMiIgZGF0YS1uYW1lPSJMYXllciAyIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHdpZHRoPSIyNHB0IiBoZWlnaHQ9IjI0cHQiIHZpZXdCb3g9IjAgMCA1OTUuMjggNTk1LjI4Ij4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLmNscy0xIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICAgIHN0cm9rZTogd2hpdGU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICAgIHN0cm9rZS13aWR0aDogNXB4OwogICAgICB9CgogICAgICAuY2xzLTIgewogICAgICAgIGZpbGw6IHdoaXRlOwoJCXN0cm9rZTogd2hpdGU7CgkJc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICAgIHN0cm9rZS13aWR0aDogNXB4OwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cGF0aCBjbGFzcz0iY2xzLTIiIGQ9Im0yMzUuMTUsOTMuNDljMzkuMTItNy44NywxMDguOTEtMjMuMjMsMTQ3LjI1LTMxLjI4LDQuMTUtLjg3LDEzLjAxLTIuODEsMTcuMDgtMy42NywxMi4xNy0zLjEsMzEuMS02LjcxLDQwLjc5LDMuNDMsNy43Myw4LjY5LDEyLjkxLDE5LjI2LDE3LjMxLDI5Ljg5LjgsMS42MS4xMiwzLjcxLTEuNTIsNC40NywwLDAtMS4yOS41Ni0xLjI5LjU2LS41Mi4yMi0uNTYuMjQtLjY5LjM4LS40MS40NC0uMDcuOTguMTMsMS40NC40MywxLjEyLDEuMy40LDIuMTQuMTQsMS43Ny0uNTUsMy44NS42Niw0LjIxLDIuNDgsMS45MSw3Ljc3LDQuMTcsMTUuNjcsNS45NSwyMy40Ni4zMywyLjAxLDEuMTcsMy45LjY5LDUuOTktLjE4LjU3LS42MiwxLjE1LTEuMjYsMS4zNSwwLDAtLjcuMjEtLjcuMjEtLjY1LjE4LTEuOTMuNTgtMi41OC43Ni0uODUuMjgtMS40OC4yNy0xLjM4LDEuMTQuMi44MiwxLjEyLjUzLDEuNy40LDAsMCwxLjMxLS4yOCwxLjMxLS4yOGwuMzYtLjA3YzEuMjYtLjI1LDIuNjQuMjksMy4zNywxLjM1LjY1Ljg1LjY3LDIuMTcuODcsMy4xMywxLjQ0LDEwLjI0LDMuNiwyNS45OS0xLjgyLDM1LjIyLTIuMTIsMy4xMy01LjcxLDQuODktOC43Myw3LjAxLTkuODgsNi4yMy0yMC4xNCwxMS44NC0zMC40MywxNy4zNCwwLDAtMS4xOS42My0xLjE5LjYzbC0uNTIuMjhjLS4xLjA2LS4xOC4xNC0uMjUuMjItLjE2LjEzLS4zLjcxLS40LjkxLTIuMjIsNy4xOC00LjE1LDE0LjU1LTUuNDQsMjEuOTYtLjY4LDYuNTgtMS44MiwxNy40NS0yLjUsMjQuMDUtLjE2LDEuNC0uNDUsMy44OC0uNCw1LjI4LS41NSw1MC44LS45MiwxMDUuMjEtMS4wOCwxNTUuOS0uMjUsNi41NC40NCw0Ny42LS42OSw1My44MS0xLjM0LDEwLjczLTQuMTcsMjEuMjUtOC4wNCwzMS4zNS0xOS44MSw1MS43NC01Ny4wOCw2Mi45NS0xMDguODUsNjEuMTYtMy44Ny0uMDQtMTIuMjktLjQ0LTE2LjE1LS41MS02LjE4LS4zLTE1LjUtLjI4LTIxLjYxLTEuMzYtMzguMTEtNS4zMy02My42OS0zNi42Ni03My44Ny03Mi4wNi0xLjkzLTcuMDQtMi45OS0xNC4zMS0zLjE2LTIxLjYtLjA3LTcxLjMyLS4xOC0xNDMuODguMy0yMTUuMDgsMCwwLC40Ny04Ni4wMi40Ny04Ni4wMi4yMi0zLjY0LDEuMTktNy4xMiwyLjA3LTEwLjY0LDYuNDMtMjQuNzEsMjMuMTgtNDYuNDEsNDguNTktNTMuMTNoMFptLjA2LjI5Yy0yNS4xOCw2LjgyLTQxLjc1LDI4LjQxLTQ3Ljk4LDUzLjAyLS44MywzLjQxLTEuNyw2Ljk3LTEuOTEsMTAuNDYsMCwwLC42OCw4Ni4wMi42OCw4Ni4wMi42Miw3MS4xNS43MywxNDMuNzYuODgsMjE1LjAxLjE4LDcuMDQsMS4yMSwxNC4wNiwzLjA4LDIwLjg0LDcuNzgsMjYuNzgsMjQuNzYsNTIuOCw1MSw2NC4yMyw4LjA0LDMuNTgsMTYuNzMsNS42NywyNS40OCw2LjUzLDMuMTcuMzYsMTIuNi42MSwxNi4wMy43NSwzLjc0LjA4LDEyLjUxLjQ5LDE2LjA5LjU4LDE2LC4yNSwzMi4zLjQyLDQ3LjgxLTMuMzksMzcuMjgtOC4xOCw1Ny44My00MC44OSw2NS43OC03Ni4xLDEuNTMtNi45OCwyLjY3LTEzLjk4LDIuNTQtMjEuMTUuNTYtNjMuMi45Ny0xMzAuMzYuOTgtMTkzLjU0LjAyLTEuMTQsMC01LjczLDAtNi43Mi4xNS0yLjY5LDEuMTMtMTEuOTUsMS4zNS0xNC44LjIyLTIuMDgsMS4wNi0xMS41NSwxLjI2LTEzLjM5LjM2LTIuNzIuOTctNS4zNSwxLjU1LTguMDEsMS4xMi00LjgzLDIuMjYtOS42NywzLjc2LTE0LjQuMTctLjQ4LjM3LTEuMS43Mi0xLjUyLjYzLS43OSwxLjc1LTEuMTgsMi41OC0xLjY4LDAsMCwyLjM2LTEuMjksMi4zNi0xLjI5LDkuMzktNS4xOCwxOC43NC0xMC40NSwyNy43NS0xNi4yNiwyLjE5LTEuNDUsNC40Mi0yLjk0LDYuNDQtNC41OCwzLjA3LTIuODMsMy43NC03LjI2LDQuMjQtMTEuNDUuNy03Ljg4LS4xNi0xNS45NC0xLjM5LTIzLjc2LS4xNi0uODEtLjI4LTIuMDEtLjQzLTIuMDQtLjI5LS4zNS0uNjQtLjM2LTEuMDYtLjI0LDAsMC0xLjMxLjI5LTEuMzEuMjktMS4yMy4zNy0yLjYxLjM0LTMuNjYtLjUyLTIuMjQtMS43MS0xLjI0LTUuNCwxLjQ0LTUuOTIsMCwwLC42NC0uMTkuNjQtLjE5LDAsMCwxLjI5LS4zOSwxLjI5LS4zOSwwLDAsMS4yOS0uMzksMS4yOS0uMzksMCwwLC4zMi0uMS4zMi0uMS4wOC0uMDMuMjgtLjA4LjI2LS4wOC0uMTYuMDUtLjI4LjE1LS4zNi4yNS0uMDYuMDYtLjA3LjE0LS4wNy4xMS4wMi0uMDUuMDUtLjQ1LDAtLjgxLS4wNC0uMzgtLjEtLjc4LS4xOS0xLjE5LS42LTIuNDctMS4xNy01LjMyLTEuODUtNy43OC0uODgtMy4xOS0zLjE0LTEyLjQ3LTMuOTgtMTUuNjMsMCwwLS42NC0yLjYzLS42NC0yLjYzLS4wOC0uMzctLjM2LS41OS0uNy0uNjItLjIsMC0uMjEsMC0uNzMuMjItMS43NC45My00LjA1LjA0LTQuNzItMS44LS4zMy0uNjgtLjYxLTEuNDYtLjUyLTIuMjMuMDgtMS4zNywxLjIxLTIuNTgsMi40NS0yLjk2LDAsMCwxLjE4LS41LDEuMTgtLjUuMzYtLjE2LjU1LS42Mi40MS0uOTgsMCwwLS4xMS0uMjgtLjExLS4yOC0uOS0yLjI0LTEuODUtNC41NS0yLjg2LTYuNzQtMy43Mi04LjAzLTcuOTQtMTUuOS0xMy44MS0yMi41MS02LjA4LTYuNDMtMTUuOTgtNi40NS0yNC4yOC01LjgxLTUuMzIuNDEtMTAuNTYsMS43NC0xNS43NSwyLjg3LTQ1LjUyLDkuMDgtMTE3LjI1LDIzLjY5LTE2My4zMiwzMy4xOWgwWiIvPgogIDxwYXRoIGNsYXNzPSJjbHMtMiIgZD0ibTM3OC41OCw0MTQuMTZjLTQ0LjIxLjE2LTEwOC45MywxLjA0LTE1Mi41NC44MSwwLDAtLjg4LDAtLjg4LDAsMCwwLDAtLjg3LDAtLjg3LjItNjQuNjYuODgtMTM2LjAyLjMzLTIwMC43NSwwLDAsMC0uNTQsMC0uNTQsMCwwLC41NSwwLC41NSwwLDAsMCw3Ni4yNC0uMzcsNzYuMjQtLjM3LDAsMCw3Ni4yNC0uMTQsNzYuMjQtLjE0LDAsMCwxLjA1LDAsMS4wNSwwLDAsMCwwLDEuMDUsMCwxLjA1LjE3LDU2LjEyLS42NCwxNDQuMDctLjk4LDIwMC44MmgwWm0tLjE0LS4xNGMtLjU4LTU2Ljg1LS45My0xNDQuNDktLjk4LTIwMC42OCwwLDAsMS4wNSwxLjA1LDEuMDUsMS4wNS0zOC4wMS4wMy0xMTQuNDctLjMtMTUyLjQ3LS41MSwwLDAsLjU1LS41NS41NS0uNTUsMCwwLS4yMSw1MC4xOS0uMjEsNTAuMTktLjIzLDI5LjAzLjIzLDcwLjkzLjMzLDEwMC4zOC4xMywxMi40OC4xOCwzNy43MS4yLDUwLjE5LDAsMC0uODgtLjg4LS44OC0uODgsNDMuMjMuMDcsMTA4LjU5LjM0LDE1Mi40LjgxaDBaIi8+CiAgPHBhdGggY2xhc3M9ImNscy0xIiBkPSJtNDExLDIwMi4wMmwtMTguNjctOTcuMjZjLS45OS01LjE0LTUuMzMtOC45OC0xMC41Ni05LjI1LTUuNzMtLjI5LTE0Ljg5LjU4LTI5LjUyLDQuMzJsLTEwOC41OCwyNS4wNmMtMS4xMS4yNi0yLjE3LjY3LTMuMTUsMS4yNC03LjczLDQuNDgtNDAuNjQsMjYuMTUtMzkuOSw3MC4yN2wtLjg1LDI1Ny41MXMtMi41MiwzNS4zMyw0Ny43NSw1Ni41M2MuMzcuMTUuNzQuMjksMS4xMi40MSw2LjU2LDIuMDEsNjYuOCwxOS40LDExNy4wMS0zLjEyLjY5LS4zMSwxLjM0LS42OSwxLjk2LTEuMTIsNS40OC0zLjksMzIuNTktMjQuMTUsMzUuMzgtNDUuMjQuMDYtLjQ1LjA4LS45LjA5LTEuMzZsMi41Mi0yMzQuNzljLjAxLTEuMTMuMTktMi4yNi41NC0zLjM0bDQuNTMtMTQuMjRjLjU4LTEuODEuNjktMy43NC4zMy01LjYxWiIvPgogIDxwYXRoIGNsYXNzPSJjbHMtMiIgZD0ibTM5OC44NCw2My40MWMxMC42NSw0Mi45LDE5Ljk5LDg2LjEyLDI3Ljk1LDEyOS42LTEwLjY2LTQyLjktMTkuOTgtODYuMTItMjcuOTUtMTI5LjZoMFoiLz4KICA8cGF0aCBjbGFzcz0iY2xzLTIiIGQ9Im00NDQuNzMsMTYyLjc0Yy0yLjE1LjQ5LTQuNDQuNDYtNi41NS0uMjUtMi4xMi0uNjYtNC4wNC0xLjk1LTUuNTEtMy42Mi0uNzUtLjgzLTEuMzMtMS44LTEuODQtMi43OS0uNDYtMS4wMS0uNzktMi4xMS0xLjAzLTMuMTdsLTEuNTYtNi4zOC02LjYxLTI1LjQ1Yy0yLjItOC40OC00LjQ1LTE2Ljk2LTYuNi0yNS40NWwtMS41Ni02LjM4LS4yLS44LS4xOC0uOTFjLS4xNC0uNjEtLjE1LTEuMjQtLjIxLTEuODYtLjAxLTEuMjUuMDctMi41LjM4LTMuNzEuNi0yLjQyLDEuODQtNC43LDMuNjItNi40NiwxLjc1LTEuOCw0LjA0LTMuMDYsNi40OC0zLjY3LDIuNDYtLjUzLDUuMDctLjQzLDcuNDQuNCwyLjM4Ljc5LDQuNSwyLjI3LDYuMTIsNC4xNy44Mi45NCwxLjQ1LDIuMDMsMiwzLjE1LjIyLjU4LjQ5LDEuMTUuNjQsMS43NmwuMjQuODkuMTguOCwxLjQ0LDYuNDEsNS40MywyNS43M2MxLjgxLDguNTcsMy41NywxNy4xNiw1LjQzLDI1LjczbDEuNDQsNi40MWMuMjYsMS4wNS40NSwyLjE5LjQ5LDMuMy0uMDEsMS4xMi0uMSwyLjI0LS40LDMuMzItLjU3LDIuMTUtMS43MSw0LjE2LTMuMzIsNS42OS0xLjU3LDEuNTctMy42MSwyLjYzLTUuNzYsMy4xNFptLS4wNS0uMTljMi4xLS41Myw0LjA5LTEuNTgsNS42MS0zLjE0LDEuNTYtMS41MSwyLjY1LTMuNDksMy4xOC01LjU5LjI4LTEuMDUuMzYtMi4xNC4zNi0zLjIyLS4wNi0xLjA5LS4yNC0yLjE1LS41MS0zLjIybC0xLjUxLTYuNC02LjA0LTI1LjU4LTYuMDQtMjUuNTgtMS41MS02LjRjLS4yMy0xLjA4LS41NC0yLjEtLjk3LTMuMDktLjQ4LS45Ni0xLjAzLTEuOS0xLjc1LTIuNzEtMS40MS0xLjYzLTMuMjUtMi45LTUuMzEtMy41NS0yLjA0LS43LTQuMjctLjc2LTYuMzctLjI5LTIuMDkuNTItNC4wNiwxLjU2LTUuNTgsMy4xLTEuNTUsMS41LTIuNjQsMy40Ni0zLjE3LDUuNTQtLjI4LDEuMDQtLjM2LDIuMTMtLjM2LDMuMi4wNSwxLjA4LjIzLDIuMTMuNTEsMy4ybDEuNSw2LjQsNS45OSwyNS42LDUuOTksMjUuNiwxLjUsNi40Yy4yMywxLjA4LjU0LDIuMTEuOTcsMy4xMS40OC45NywxLjA0LDEuOTEsMS43NiwyLjczLDEuNDEsMS42NCwzLjI3LDIuOTIsNS4zNCwzLjU4LDIuMDYuNzEsNC4zMS43Nyw2LjQyLjMxWiIvPgo8L3N2Zz4=",
        "data:image/svg+xml;base64," +
                         "PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iTGF5ZXJfMiIgZGF0YS1uYW1lPSJMYXllciAyIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHdpZHRoPSIyNHB0IiBoZWlnaHQ9IjI0cHQiIHZpZXdCb3g9IjAgMCA1OTUuMjggNTk1LjI4Ij4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLmNscy0xIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICAgIHN0cm9rZTogIzIzMWYyMDsKICAgICAgICBzdHJva2Utd2lkdGg6IDJweDsKICAgICAgfQoKICAgICAgLmNscy0yIHsKICAgICAgICBmaWxsOiAjMjMxZjIwOwoJCXN0cm9rZTogIzIzMWYyMDsKICAgICAgICBzdHJva2Utd2lkdGg6IDJweDsKICAgICAgfQogICAgPC9zdHlsZT4KICA8L2RlZnM+CiAgPHBhdGggY2xhc3M9ImNscy0yIiBkPSJtMjM1LjE1LDkzLjQ5YzM5LjEyLTcuODcsMTA4LjkxLTIzLjIzLDE0Ny4yNS0zMS4yOCw0LjE1LS44NywxMy4wMS0yLjgxLDE3LjA4LTMuNjcsMTIuMTctMy4xLDMxLjEtNi43MSw0MC43OSwzLjQzLDcuNzMsOC42OSwxMi45MSwxOS4yNiwxNy4zMSwyOS44OS44LDEuNjEuMTIsMy43MS0xLjUyLDQuNDcsMCwwLTEuMjkuNTYtMS4yOS41Ni0uNTIuMjItLjU2LjI0LS42OS4zOC0uNDEuNDQtLjA3Ljk4LjEzLDEuNDQuNDMsMS4xMiwxLjMuNCwyLjE0LjE0LDEuNzctLjU1LDMuODUuNjYsNC4yMSwyLjQ4LDEuOTEsNy43Nyw0LjE3LDE1LjY3LDUuOTUsMjMuNDYuMzMsMi4wMSwxLjE3LDMuOS42OSw1Ljk5LS4xOC41Ny0uNjIsMS4xNS0xLjI2LDEuMzUsMCwwLS43LjIxLS43LjIxLS42NS4xOC0xLjkzLjU4LTIuNTguNzYtLjg1LjI4LTEuNDguMjctMS4zOCwxLjE0LjIuODIsMS4xMi41MywxLjcuNCwwLDAsMS4zMS0uMjgsMS4zMS0uMjhsLjM2LS4wN2MxLjI2LS4yNSwyLjY0LjI5LDMuMzcsMS4zNS42NS44NS42NywyLjE3Ljg3LDMuMTMsMS40NCwxMC4yNCwzLjYsMjUuOTktMS44MiwzNS4yMi0yLjEyLDMuMTMtNS43MSw0Ljg5LTguNzMsNy4wMS05Ljg4LDYuMjMtMjAuMTQsMTEuODQtMzAuNDMsMTcuMzQsMCwwLTEuMTkuNjMtMS4xOS42M2wtLjUyLjI4Yy0uMS4wNi0uMTguMTQtLjI1LjIyLS4xNi4xMy0uMy43MS0uNC45MS0yLjIyLDcuMTgtNC4xNSwxNC41NS01LjQ0LDIxLjk2LS42OCw2LjU4LTEuODIsMTcuNDUtMi41LDI0LjA1LS4xNiwxLjQtLjQ1LDMuODgtLjQsNS4yOC0uNTUsNTAuOC0uOTIsMTA1LjIxLTEuMDgsMTU1LjktLjI1LDYuNTQuNDQsNDcuNi0uNjksNTMuODEtMS4zNCwxMC43My00LjE3LDIxLjI1LTguMDQsMzEuMzUtMTkuODEsNTEuNzQtNTcuMDgsNjIuOTUtMTA4Ljg1LDYxLjE2LTMuODctLjA0LTEyLjI5LS40NC0xNi4xNS0uNTEtNi4xOC0uMy0xNS41LS4yOC0yMS42MS0xLjM2LTM4LjExLTUuMzMtNjMuNjktMzYuNjYtNzMuODctNzIuMDYtMS45My03LjA0LTIuOTktMTQuMzEtMy4xNi0yMS42LS4wNy03MS4zMi0uMTgtMTQzLjg4LjMtMjE1LjA4LDAsMCwuNDctODYuMDIuNDctODYuMDIuMjItMy42NCwxLjE5LTcuMTIsMi4wNy0xMC42NCw2LjQzLTI0LjcxLDIzLjE4LTQ2LjQxLDQ4LjU5LTUzLjEzaDBabS4wNi4yOWMtMjUuMTgsNi44Mi00MS43NSwyOC40MS00Ny45OCw1My4wMi0uODMsMy40MS0xLjcsNi45Ny0xLjkxLDEwLjQ2LDAsMCwuNjgsODYuMDIuNjgsODYuMDIuNjIsNzEuMTUuNzMsMTQzLjc2Ljg4LDIxNS4wMS4xOCw3LjA0LDEuMjEsMTQuMDYsMy4wOCwyMC44NCw3Ljc4LDI2Ljc4LDI0Ljc2LDUyLjgsNTEsNjQuMjMsOC4wNCwzLjU4LDE2LjczLDUuNjcsMjUuNDgsNi41MywzLjE3LjM2LDEyLjYuNjEsMTYuMDMuNzUsMy43NC4wOCwxMi41MS40OSwxNi4wOS41OCwxNiwuMjUsMzIuMy40Miw0Ny44MS0zLjM5LDM3LjI4LTguMTgsNTcuODMtNDAuODksNjUuNzgtNzYuMSwxLjUzLTYuOTgsMi42Ny0xMy45OCwyLjU0LTIxLjE1LjU2LTYzLjIuOTctMTMwLjM2Ljk4LTE5My41NC4wMi0xLjE0LDAtNS43MywwLTYuNzIuMTUtMi42OSwxLjEzLTExLjk1LDEuMzUtMTQuOC4yMi0yLjA4LDEuMDYtMTEuNTUsMS4yNi0xMy4zOS4zNi0yLjcyLjk3LTUuMzUsMS41NS04LjAxLDEuMTItNC44MywyLjI2LTkuNjcsMy43Ni0xNC40LjE3LS40OC4zNy0xLjEuNzItMS41Mi42My0uNzksMS43NS0xLjE4LDIuNTgtMS42OCwwLDAsMi4zNi0xLjI5LDIuMzYtMS4yOSw5LjM5LTUuMTgsMTguNzQtMTAuNDUsMjcuNzUtMTYuMjYsMi4xOS0xLjQ1LDQuNDItMi45NCw2LjQ0LTQuNTgsMy4wNy0yLjgzLDMuNzQtNy4yNiw0LjI0LTExLjQ1LjctNy44OC0uMTYtMTUuOTQtMS4zOS0yMy43Ni0uMTYtLjgxLS4yOC0yLjAxLS40My0yLjA0LS4yOS0uMzUtLjY0LS4zNi0xLjA2LS4yNCwwLDAtMS4zMS4yOS0xLjMxLjI5LTEuMjMuMzctMi42MS4zNC0zLjY2LS41Mi0yLjI0LTEuNzEtMS4yNC01LjQsMS40NC01LjkyLDAsMCwuNjQtLjE5LjY0LS4xOSwwLDAsMS4yOS0uMzksMS4yOS0uMzksMCwwLDEuMjktLjM5LDEuMjktLjM5LDAsMCwuMzItLjEuMzItLjEuMDgtLjAzLjI4LS4wOC4yNi0uMDgtLjE2LjA1LS4yOC4xNS0uMzYuMjUtLjA2LjA2LS4wNy4xNC0uMDcuMTEuMDItLjA1LjA1LS40NSwwLS44MS0uMDQtLjM4LS4xLS43OC0uMTktMS4xOS0uNi0yLjQ3LTEuMTctNS4zMi0xLjg1LTcuNzgtLjg4LTMuMTktMy4xNC0xMi40Ny0zLjk4LTE1LjYzLDAsMC0uNjQtMi42My0uNjQtMi42My0uMDgtLjM3LS4zNi0uNTktLjctLjYyLS4yLDAtLjIxLDAtLjczLjIyLTEuNzQuOTMtNC4wNS4wNC00LjcyLTEuOC0uMzMtLjY4LS42MS0xLjQ2LS41Mi0yLjIzLjA4LTEuMzcsMS4yMS0yLjU4LDIuNDUtMi45NiwwLDAsMS4xOC0uNSwxLjE4LS41LjM2LS4xNi41NS0uNjIuNDEtLjk4LDAsMC0uMTEtLjI4LS4xMS0uMjgtLjktMi4yNC0xLjg1LTQuNTUtMi44Ni02Ljc0LTMuNzItOC4wMy03Ljk0LTE1LjktMTMuODEtMjIuNTEtNi4wOC02LjQzLTE1Ljk4LTYuNDUtMjQuMjgtNS44MS01LjMyLjQxLTEwLjU2LDEuNzQtMTUuNzUsMi44Ny00NS41Miw5LjA4LTExNy4yNSwyMy42OS0xNjMuMzIsMzMuMTloMFoiLz4KICA8cGF0aCBjbGFzcz0iY2xzLTIiIGQ9Im0zNzguNTgsNDE0LjE2Yy00NC4yMS4xNi0xMDguOTMsMS4wNC0xNTIuNTQuODEsMCwwLS44OCwwLS44OCwwLDAsMCwwLS44NywwLS44Ny4yLTY0LjY2Ljg4LTEzNi4wMi4zMy0yMDAuNzUsMCwwLDAtLjU0LDAtLjU0LDAsMCwuNTUsMCwuNTUsMCwwLDAsNzYuMjQtLjM3LDc2LjI0LS4zNywwLDAsNzYuMjQtLjE0LDc2LjI0LS4xNCwwLDAsMS4wNSwwLDEuMDUsMCwwLDAsMCwxLjA1LDAsMS4wNS4xNyw1Ni4xMi0uNjQsMTQ0LjA3LS45OCwyMDAuODJoMFptLS4xNC0uMTRjLS41OC01Ni44NS0uOTMtMTQ0LjQ5LS45OC0yMDAuNjgsMCwwLDEuMDUsMS4wNSwxLjA1LDEuMDUtMzguMDEuMDMtMTE0LjQ3LS4zLTE1Mi40Ny0uNTEsMCwwLC41NS0uNTUuNTUtLjU1LDAsMC0uMjEsNTAuMTktLjIxLDUwLjE5LS4yMywyOS4wMy4yMyw3MC45My4zMywxMDAuMzguMTMsMTIuNDguMTgsMzcuNzEuMiw1MC4xOSwwLDAtLjg4LS44OC0uODgtLjg4LDQzLjIzLjA3LDEwOC41OS4zNCwxNTIuNC44MWgwWiIvPgogIDxwYXRoIGNsYXNzPSJjbHMtMSIgZD0ibTQxMSwyMDIuMDJsLTE4LjY3LTk3LjI2Yy0uOTktNS4xNC01LjMzLTguOTgtMTAuNTYtOS4yNS01LjczLS4yOS0xNC44OS41OC0yOS41Miw0LjMybC0xMDguNTgsMjUuMDZjLTEuMTEuMjYtMi4xNy42Ny0zLjE1LDEuMjQtNy43Myw0LjQ4LTQwLjY0LDI2LjE1LTM5LjksNzAuMjdsLS44NSwyNTcuNTFzLTIuNTIsMzUuMzMsNDcuNzUsNTYuNTNjLjM3LjE1Ljc0LjI5LDEuMTIuNDEsNi41NiwyLjAxLDY2LjgsMTkuNCwxMTcuMDEtMy4xMi42OS0uMzEsMS4zNC0uNjksMS45Ni0xLjEyLDUuNDgtMy45LDMyLjU5LTI0LjE1LDM1LjM4LTQ1LjI0LjA2LS40NS4wOC0uOS4wOS0xLjM2bDIuNTItMjM0Ljc5Yy4wMS0xLjEzLjE5LTIuMjYuNTQtMy4zNGw0LjUzLTE0LjI0Yy41OC0xLjgxLjY5LTMuNzQuMzMtNS42MVoiLz4KICA8cGF0aCBjbGFzcz0iY2xzLTIiIGQ9Im0zOTguODQsNjMuNDFjMTAuNjUsNDIuOSwxOS45OSw4Ni4xMiwyNy45NSwxMjkuNi0xMC42Ni00Mi45LTE5Ljk4LTg2LjEyLTI3Ljk1LTEyOS42aDBaIi8+CiAgPHBhdGggY2xhc3M9ImNscy0yIiBkPSJtNDQ0LjczLDE2Mi43NGMtMi4xNS40OS00LjQ0LjQ2LTYuNTUtLjI1LTIuMTItLjY2LTQuMDQtMS45NS01LjUxLTMuNjItLjc1LS44My0xLjMzLTEuOC0xLjg0LTIuNzktLjQ2LTEuMDEtLjc5LTIuMTEtMS4wMy0zLjE3bC0xLjU2LTYuMzgtNi42MS0yNS40NWMtMi4yLTguNDgtNC40NS0xNi45Ni02LjYtMjUuNDVsLTEuNTYtNi4zOC0uMi0uOC0uMTgtLjkxYy0uMTQtLjYxLS4xNS0xLjI0LS4yMS0xLjg2LS4wMS0xLjI1LjA3LTIuNS4zOC0zLjcxLjYtMi40MiwxLjg0LTQuNywzLjYyLTYuNDYsMS43NS0xLjgsNC4wNC0zLjA2LDYuNDgtMy42NywyLjQ2LS41Myw1LjA3LS40Myw3LjQ0LjQsMi4zOC43OSw0LjUsMi4yNyw2LjEyLDQuMTcuODIuOTQsMS40NSwyLjAzLDIsMy4xNS4yMi41OC40OSwxLjE1LjY0LDEuNzZsLjI0Ljg5LjE4LjgsMS40NCw2LjQxLDUuNDMsMjUuNzNjMS44MSw4LjU3LDMuNTcsMTcuMTYsNS40MywyNS43M2wxLjQ0LDYuNDFjLjI2LDEuMDUuNDUsMi4xOS40OSwzLjMtLjAxLDEuMTItLjEsMi4yNC0uNCwzLjMyLS41NywyLjE1LTEuNzEsNC4xNi0zLjMyLDUuNjktMS41NywxLjU3LTMuNjEsMi42My01Ljc2LDMuMTRabS0uMDUtLjE5YzIuMS0uNTMsNC4wOS0xLjU4LDUuNjEtMy4xNCwxLjU2LTEuNTEsMi42NS0zLjQ5LDMuMTgtNS41OS4yOC0xLjA1LjM2LTIuMTQuMzYtMy4yMi0uMDYtMS4wOS0uMjQtMi4xNS0uNTEtMy4yMmwtMS41MS02LjQtNi4wNC0yNS41OC02LjA0LTI1LjU4LTEuNTEtNi40Yy0uMjMtMS4wOC0uNTQtMi4xLS45Ny0zLjA5LS40OC0uOTYtMS4wMy0xLjktMS43NS0yLjcxLTEuNDEtMS42My0zLjI1LTIuOS01LjMxLTMuNTUtMi4wNC0uNy00LjI3LS43Ni02LjM3LS4yOS0yLjA5LjUyLTQuMDYsMS41Ni01LjU4LDMuMS0xLjU1LDEuNS0yLjY0LDMuNDYtMy4xNyw1LjU0LS4yOCwxLjA0LS4zNiwyLjEzLS4zNiwzLjIuMDUsMS4wOC4yMywyLjEzLjUxLDMuMmwxLjUsNi40LDUuOTksMjUuNiw1Ljk5LDI1LjYsMS41LDYuNGMuMjMsMS4wOC41NCwyLjExLjk3LDMuMTEuNDguOTcsMS4wNCwxLjkxLDEuNzYsMi43MywxLjQxLDEuNjQsMy4yNywyLjkyLDUuMzQsMy41OCwyLjA2LjcxLDQuMzEuNzcsNi40Mi4zMVoiLz4KPC9zdmc+",
        new [] {
            new TransportDefinition(TransportType.Tcp, new TcpConfiguration(false), new ProtocolDefinition(
                ProtocolType.POCT1_A2, new ProtocolCapabilitiesBuilder(typeof(PoctCommandDefinitions), false)
                    .AddCapability<PoctCommandDefinitions.SaveHello>()
                    .AddCapability<PoctCommandDefinitions.SaveEvents>()
                    .AddCapability<PoctCommandDefinitions.SavePatientObservation>()
                    .AddCapability<PoctCommandDefinitions.SaveNonPatientObservation>()
                    .AddCapability<PoctCommandDefinitions.LoadCurrentDateTime>()
                    .AddCapability<PoctCommandDefinitions.LoadPatientList>()
                    .AddCapability<PoctCommandDefinitions.LoadOperatorList>()
                    .Build(),
                new ProtocolCheckerModel(new []{ "DEV.model_id V=\"A0297\"" }, new [] { 
                    "DEV.model_id V=\"0110-1000\"", "DEV.model_id V=\"0108-1000\"", "DEV.device_name V=\"OLO\"", 
                    "DEV.model_id V=\"5312-0000-0000\"", 
                    "DEV.vendor_id V=\"Telrivel\"" })), true, false, null) })
    {
        // Six extra operator fields, looked up by key. PasswordWeak accepts empty or up to 16
        // ASCII letters and digits. PasswordStrong accepts empty or 12 to 25 characters with at
        // least one digit, one lower-case letter, one upper-case letter and one listed symbol:
        // "Abcdefgh123!" passes, and the same text in all lower case fails. Its RequiredWhen rule
        // names WebserverAllowed->Yes, so that key must keep its exact spelling. The select fields
        // match a token bounded by whitespace or the string's ends and default to KEY OPERATOR,
        // Yes, No and ALL. Privileges sends SUPERVISOR as "1" and anything else as "2". The Yes/No
        // fields send any value other than an exact, case-sensitive "Yes" as "No".
        OperatorExtensions = new DeviceOperatorExtensionDictionary
        {
            {
                "PasswordWeak", new DeviceOperatorExtensionDefinition(OperatorExtensionFieldType.Password,
                    new Regex(@"^$|^[a-zA-Z0-9]{0,16}$"), 16)
                {
                    DecodeToDevice = (v) => v
                }
            },
            {
                "PasswordStrong", new DeviceOperatorExtensionDefinition(OperatorExtensionFieldType.Password,
                    new Regex(@"^$|^(?=.*[0-9])(?=.*[a-z])(?=.*[A-Z])(?=.*[*.!@$%^&(){}\[\]:;<>,.?~_+\-=|]).{12,25}$"),
                    25,
                    OperatorExtensionFieldRequireRule.RequiredWhen)
                {
                    DecodeToDevice = (v) => v,
                    RequiredWhenRules = new[]
                    {
                        new OperatorExtensionRequiredWhenRule("WebserverAllowed->Yes")
                    }
                }
            },
            {
                "Privileges", new DeviceOperatorExtensionDefinition(
                    OperatorExtensionFieldType.SelectSingle, new Regex(@"(?:[\s]|^)(SUPERVISOR|KEY OPERATOR)(?=[\s]|$)"),
                    null, OperatorExtensionFieldRequireRule.Required, "KEY OPERATOR")
                {
                    DecodeToDevice = (v) => v switch
                    {
                        "SUPERVISOR" => "1",
                        _ => "2"
                    }
                }
            },
            {
                "STATAllowed", new DeviceOperatorExtensionDefinition(
                    OperatorExtensionFieldType.SelectSingle, new Regex(@"(?:[\s]|^)(Yes|No)(?=[\s]|$)"),
                    null, OperatorExtensionFieldRequireRule.Required, "Yes")
                {
                    DecodeToDevice = (v) => v switch
                    {
                        "Yes" => "Yes",
                        _ => "No"
                    }
                }
            },
            {
                "WebserverAllowed", new DeviceOperatorExtensionDefinition(
                    OperatorExtensionFieldType.SelectSingle, new Regex(@"(?:[\s]|^)(Yes|No)(?=[\s]|$)"),
                    null, OperatorExtensionFieldRequireRule.Required, "No")
                {
                    DecodeToDevice = (v) => v switch
                    {
                        "Yes" => "Yes",
                        _ => "No"
                    }
                }
            },
            {
                "Methods", new DeviceOperatorExtensionDefinition(
                    OperatorExtensionFieldType.SelectSingle, new Regex(@"(?:[\s]|^)(ALL|PT|INR)(?=[\s]|$)"),
                    null, OperatorExtensionFieldRequireRule.Required, "ALL")
                {
                    DecodeToDevice = (v) => v
                }
            }
        };
    }
}
