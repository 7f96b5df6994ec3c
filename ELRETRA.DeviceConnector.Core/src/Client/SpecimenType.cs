// The client's specimen type is the device core's enum (WholeBlood, Plasma), written by name.
global using SpecimenType = ELRETRA.DeviceCore.Results.SpecimenType;
