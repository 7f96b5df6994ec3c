/*
 * Converts OML order-observation-request groups in both directions between a form holding raw
 * values and a form holding HL7 segment objects (OBR, OBX, NTE, SPM, SAC). The segment-to-value
 * direction reads each segment's Value. The value-to-segment direction wraps each value in a new
 * segment. The request mapper hands observations to the observation mapper and specimens to the
 * specimen mapper, which in turn hands containers to the container mapper, so one call converts a
 * whole request tree. A null child list stays null, and an empty one maps to an empty list.
 */
using System;
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oml;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;
using Solrilor.Soldatia.Protocol.HL7.Segments.Specimen;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oml
{
    /// <summary>
    /// Maps one observation with its result notes; it uses no other mapper, so it is the leaf for
    /// the observation branch of a request.
    /// </summary>
    internal class OrderObservationRequestObservationOmlMapper : IMap<OrderObservationRequestObservationOml, OmlOrderObservationRequestObservation>, IMap<OmlOrderObservationRequestObservation, OrderObservationRequestObservationOml>
    {
        /// <summary>
        /// The shared instance is created by the Lazy on first access. Lazy's default thread-safe
        /// mode runs the factory only once, and the mapper holds no per-call state.
        /// </summary>
        public static OrderObservationRequestObservationOmlMapper Instance => _lazy.Value;
        private static readonly Lazy<OrderObservationRequestObservationOmlMapper> _lazy = new(() => new OrderObservationRequestObservationOmlMapper());
        /// <summary>
        /// Passes the OBX segment's Value to the constructor and copies each NTE Value into a new
        /// list; target and its ObservationResult are read without a null check.
        /// </summary>
        public OrderObservationRequestObservationOml Map(OmlOrderObservationRequestObservation target)
        {
            return new OrderObservationRequestObservationOml(target.ObservationResult.Value)
            {
                NotesAndCommentsForResults = target.NotesAndCommentsForResults?.Select(n => n.Value).ToList()
            };
        }

        /// <summary>
        /// Wraps the result in a new HL7ObxSegment and each note in a new HL7NteSegment via
        /// List.ConvertAll, giving a new list of the same length and order.
        /// </summary>
        public OmlOrderObservationRequestObservation Map(OrderObservationRequestObservationOml target)
        {
            return new OmlOrderObservationRequestObservation(new HL7ObxSegment(target.ObservationResult))
            {
                NotesAndCommentsForResults = target.NotesAndCommentsForResults?.ConvertAll(n => new HL7NteSegment(n))
            };
        }
    }

    internal class OrderObservationRequestOmlMapper : IMap<OrderObservationRequestOml, OmlOrderObservationRequest>, IMap<OmlOrderObservationRequest, OrderObservationRequestOml>
    {
        public static OrderObservationRequestOmlMapper Instance => _lazy.Value;
        private static readonly Lazy<OrderObservationRequestOmlMapper> _lazy = new(() => new OrderObservationRequestOmlMapper());
        /// <summary>
        /// Child mappers are read once when this type initializes, which forces their Lazy values;
        /// the specimen mapper in turn resolves the container mapper.
        /// </summary>
        private static readonly OrderObservationRequestObservationOmlMapper _observationMapper = OrderObservationRequestObservationOmlMapper.Instance;
        private static readonly OrderObservationRequestSpecimenOmlMapper _specimenMapper = OrderObservationRequestSpecimenOmlMapper.Instance;

        /// <summary>
        /// Unlike the child mappers, both request-level maps accept null: a null target returns
        /// null before any property is read.
        /// </summary>
        public OrderObservationRequestOml? Map(OmlOrderObservationRequest? target)
        {
            if (target == null) return null;

            return new OrderObservationRequestOml(target.ObservationRequest.Value)
            {
                Observations = target.Observations?.Select(o => _observationMapper.Map(o)).ToList(),
                Specimens = target.Specimens?.Select(s => _specimenMapper.Map(s)).ToList()
            };
        }

        public OmlOrderObservationRequest? Map(OrderObservationRequestOml? target)
        {
            if (target == null) return null;

            // Here the child lists go through the constructor rather than an initializer; a null
            // Observations or Specimens list is passed on as null.
            return new OmlOrderObservationRequest(
                new HL7ObrSegment(target.ObservationRequest),
                target.Observations?.ConvertAll(o => _observationMapper.Map(o)),
                target.Specimens?.ConvertAll(s => _specimenMapper.Map(s)));
        }
    }

    internal class OrderObservationRequestSpecimenOmlMapper : IMap<OrderObservationRequestSpecimenOml, OmlOrderObservationRequestSpecimen>, IMap<OmlOrderObservationRequestSpecimen, OrderObservationRequestSpecimenOml>
    {
        public static OrderObservationRequestSpecimenOmlMapper Instance => _lazy.Value;
        private static readonly Lazy<OrderObservationRequestSpecimenOmlMapper> _lazy = new(() => new OrderObservationRequestSpecimenOmlMapper());
        private static readonly OrderObservationRequestSpecimenContainerOmlMapper _containerMapper = OrderObservationRequestSpecimenContainerOmlMapper.Instance;
        
        /// <summary>
        /// Example: a specimen with two NTE segments, one OBX and one SAC gives two note values,
        /// one observation value and one container model, which the container mapper builds.
        /// </summary>
        public OrderObservationRequestSpecimenOml Map(OmlOrderObservationRequestSpecimen target)
        {
            return new OrderObservationRequestSpecimenOml(target.Specimen.Value)
            {
                NotesAndCommentsForSpecimen = target.NotesAndCommentsForSpecimen?.Select(n => n.Value).ToList(),
                SpecimenObservations = target.SpecimenObservations?.Select(o => o.Value).ToList(),
                Containers = target.Containers?.Select(c => _containerMapper.Map(c)).ToList()
            };
        }

        public OmlOrderObservationRequestSpecimen Map(OrderObservationRequestSpecimenOml target)
        {
            return new OmlOrderObservationRequestSpecimen(new HL7SpmSegment(target.Specimen))
            {
                NotesAndCommentsForSpecimen = target.NotesAndCommentsForSpecimen?.ConvertAll(n => new HL7NteSegment(n)),
                SpecimenObservations = target.SpecimenObservations?.ConvertAll(o => new HL7ObxSegment(o)),
                Containers = target.Containers?.ConvertAll(c => _containerMapper.Map(c))
            };
        }
    }

    /// <summary>
    /// Innermost mapper, for a SAC container with its notes and OBX observations; it calls no
    /// further mapper.
    /// </summary>
    internal class OrderObservationRequestSpecimenContainerOmlMapper : IMap<OrderObservationRequestSpecimenContainerOml, OmlOrderObservationRequestSpecimenContainer>, IMap<OmlOrderObservationRequestSpecimenContainer, OrderObservationRequestSpecimenContainerOml>
    {
        public static OrderObservationRequestSpecimenContainerOmlMapper Instance => _lazy.Value;
        private static readonly Lazy<OrderObservationRequestSpecimenContainerOmlMapper> _lazy = new(() => new OrderObservationRequestSpecimenContainerOmlMapper());
        public OrderObservationRequestSpecimenContainerOml Map(OmlOrderObservationRequestSpecimenContainer target)
        {
            return new OrderObservationRequestSpecimenContainerOml(target.SpecimenContainer.Value)
            {
                NotesAndCommentsForSpecimenContainer = target.NotesAndCommentsForSpecimenContainer?.Select(n => n.Value).ToList(),
                ContainerObservations = target.ContainerObservations?.Select(c => c.Value).ToList()
            };
        }

        /// <summary>
        /// Wraps the container value in a new HL7SacSegment and rebuilds notes and observations as
        /// new segment lists in their original order.
        /// </summary>
        public OmlOrderObservationRequestSpecimenContainer Map(OrderObservationRequestSpecimenContainerOml target)
        {
            return new OmlOrderObservationRequestSpecimenContainer(new HL7SacSegment(target.SpecimenContainer))
            {
                NotesAndCommentsForSpecimenContainer = target.NotesAndCommentsForSpecimenContainer?.ConvertAll(n => new HL7NteSegment(n)),
                ContainerObservations = target.ContainerObservations?.ConvertAll(c => new HL7ObxSegment(c))
            };
        }
    }

}
