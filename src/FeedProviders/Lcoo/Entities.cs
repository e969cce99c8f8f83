using System;
using System.Collections.Generic;
using Renlavan.SDK.Common.Attributes;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// A <see cref="SportEntity"/> stores the data about the sport
    /// </summary>
    [Serializable]
    public class SportEntity : TextsEntity
    {
        /// <summary>
        /// Gets the sport identifier
        /// </summary>
        /// <value>The identifier</value>
        [Id("id")]
        public int Id { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Any exception from the builder or a property getter is swallowed so that ToString
            // never throws; callers such as log statements get a fixed text instead.
            try
            {
                // The inherited Texts part comes first without its own type name, so the output
                // names only SportEntity, followed by the texts and then Id.
                return new ToStringBuilder<SportEntity>(this)
                    .Append(ToStringWithoutTypeName())
                    .Append(m => m.Id)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }

    /// <summary>
    /// Entity detailing status info.
    /// </summary>
    [Serializable]
    public class StatusInfoEntity
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        [Attrib("priceActive", DataType.Bool, false)]
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// A <see cref="StreamingMatch"/> is a representation of streaming settings
    /// </summary>
    [Serializable]
    public class StreamingMatch
    {
        /// <summary>
        /// Gets the streaming setting
        /// </summary>
        /// <value>The streaming setting</value>
        [Value]
        public string Value { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether streaming disabled for the current match.
        /// If value is null, streaming is allowed.
        /// </summary>
        /// <value><c>null</c> value ot <c>true</c>.</value>
        [Attrib("disabled", DataType.Bool, true)]
        public bool? Disabled { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Failures while formatting yield a fixed text rather than an exception, so logging
            // this entity cannot break the caller.
            try
            {
                // Disabled is printed before Value; a null Disabled means streaming is allowed, so
                // it is shown as null rather than false.
                return new ToStringBuilder<StreamingMatch>(this)
                    .Append(m => m.Disabled)
                    .Append(m => m.Value)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }

    /// <summary>
    /// A <see cref="TextEntity"/> contains localized names for the entity identified by the attributes
    /// </summary>
    [Serializable]
    public class TextEntity
    {
        /// <summary>
        /// Gets the identifier of the entity (e.g. team identifier)
        /// </summary>
        /// <value>The identifier</value>
        [Attrib("id", DataType.Long, true)]
        public long? Id { get; internal set; }

        /// <summary>
        /// Gets the language
        /// </summary>
        /// <value>The language</value>
        [Language]
        public string Language { get; internal set; }

        /// <summary>
        /// Gets the otherTeamId
        /// </summary>
        /// <value>The otherTeamId</value>
        [Attrib("superid", DataType.Long, true)]
        public long? Superid { get; internal set; }

        /// <summary>
        /// Gets the teamId
        /// </summary>
        /// <value>The teamId</value>
        [Attrib("teamid", DataType.Long, true)]
        public long? TeamId { get; internal set; }

        /// <summary>
        /// Gets the child texts
        /// </summary>
        /// <value>The child texts</value>
        [ChildTexts]
        public List<TextEntity> Text { get; internal set; }

        /// <summary>
        /// Gets the localized type
        /// </summary>
        /// <value>The type</value>
        [Attrib("type", DataType.String)]
        public string Type { get; internal set; }

        /// <summary>
        /// Gets the localized name
        /// </summary>
        /// <value>The name</value>
        [Value]
        public string Value { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Text holds nested TextEntity items, so formatting recurses through each child's
            // ToString; a failure anywhere below is caught here and gives the fixed text.
            try
            {
                return new ToStringBuilder<TextEntity>(this)
                    .Append(m => m.Id)
                    .Append(m => m.Language)
                    .Append(m => m.Superid)
                    .Append(m => m.TeamId)
                    .Append(m => m.Text)
                    .Append(m => m.Type)
                    .Append(m => m.Value)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }

    /// <summary>
    /// A <see cref="TextsEntity"/> contains localized names for entities
    /// </summary>
    [Serializable]
    public class TextsEntity
    {
        /// <summary>
        /// Gets the localized names
        /// </summary>
        /// <value>The names</value>
        [Texts]
        public List<TextEntity> Texts { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // This is the full form with the type name; derived entities use
            // ToStringWithoutTypeName instead, so that their own type name is not printed twice.
            try
            {
                return new ToStringBuilder<TextsEntity>(this)
                    .Append(m => m.Texts)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance. Doesn't contain typename as prefix.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        protected string ToStringWithoutTypeName()
        {
            // The builder is typed to TextsEntity even when this runs on a derived entity, so only
            // Texts is printed here and the derived class appends its own members after it.
            try
            {
                // Omitting the type name lets a derived ToString embed this text inside its own
                // builder output.
                return new ToStringBuilder<TextsEntity>(this)
                    .Append(m => m.Texts)
                    .ToStringWithoutTypeName();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }

    /// <summary>
    /// A <see cref="TournamentEntity"/> is a representation of Tournament
    /// </summary>
    [Serializable]
    public class TournamentEntity : TextsEntity
    {
        /// <summary>
        /// Gets the tournament identifier
        /// </summary>
        /// <value>The id</value>
        [Id("id")]
        public int Id { get; internal set; }

        /// <summary>
        /// Gets the name and id of the supertournament
        /// </summary>
        /// <value>The supertournament</value>
        [Attrib("supertournament", DataType.IdNameTuple)]
        public IdNameTuple SuperTournament { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // The texts part comes first, then Id and SuperTournament, matching the order used by
            // the other entities that derive from TextsEntity.
            try
            {
                return new ToStringBuilder<TournamentEntity>(this)
                    .Append(ToStringWithoutTypeName())
                    .Append(m => m.Id)
                    .Append(m => m.SuperTournament)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }

    /// <summary>
    /// A <see cref="TvChannelEntity"/> is representation of TV channel entity
    /// </summary>
    [Serializable]
    public class TvChannelEntity
    {
        /// <summary>
        /// Gets the channel's identifier
        /// </summary>
        /// <value>The id</value>
        [Id("id")]
        public int Id { get; internal set; }

        /// <summary>
        /// Gets the name of the channel
        /// </summary>
        /// <value>The name ot the channel</value>
        [Name]
        public string Name { get; internal set; }

        /// <summary>
        /// Gets the start date
        /// </summary>
        /// <value>The start date</value>
        [Attrib("startdate", DataType.DateTime)]
        public DateTime StartDate { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // StartDate is a non-nullable DateTime, so when it is absent it prints as DateTime's
            // default value rather than being omitted.
            try
            {
                return new ToStringBuilder<TvChannelEntity>(this)
                    .Append(m => m.Id)
                    .Append(m => m.Name)
                    .Append(m => m.StartDate)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }

    /// <summary>
    /// A <see cref="VenueEntity"/> contains data about the venue
    /// </summary>
    [Serializable]
    public class VenueEntity : TextsEntity
    {
        /// <summary>
        /// Gets the venue geo coordinates
        /// </summary>
        /// <value>The coordinates</value>
        [Attrib("coordinates", DataType.Coordinates)]
        public CoordinatesEntity Coordinates { get; internal set; }

        /// <summary>
        /// Gets the value of the venue
        /// </summary>
        /// <value>The value</value>
        [Value]
        public string Value { get; internal set; }

        /// <summary>
        /// Gets the venue identifier
        /// </summary>
        /// <value>The identifier</value>
        [Attrib("id", DataType.Long, false)]
        public long? Id { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Value and Id come from the venue element itself, while the localized names come from
            // the inherited Texts, which are printed first.
            try
            {
                return new ToStringBuilder<VenueEntity>(this)
                    .Append(ToStringWithoutTypeName())
                    .Append(m => m.Coordinates)
                    .Append(m => m.Id)
                    .Append(m => m.Value)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }

    /// <summary>
    /// A <see cref="WinningOutcomeEntity"/> contains winning outcome information
    /// </summary>
    [Serializable]
    public class WinningOutcomeEntity
    {
        /// <summary>
        /// Gets the outcome
        /// </summary>
        /// <value>The outcome</value>
        [Value]
        public string Outcome { get; internal set; }

        /// <summary>
        /// Gets the reason
        /// </summary>
        /// <value>The reason</value>
        [Attrib("reason", DataType.String)]
        public string Reason { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Formatting errors are turned into a fixed text so that ToString never throws.
            try
            {
                return new ToStringBuilder<WinningOutcomeEntity>(this)
                    .Append(m => m.Outcome)
                    .Append(m => m.Reason)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
