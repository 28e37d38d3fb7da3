-- advAboUsu: the days each agenda appointment (events.eventid) takes.
CREATE TABLE [dbo].[eventsit] (
    [eventid] nvarchar(50) NULL,
    [inumexp] int NULL,
    [iyear] int NULL,
    [dfechaact] datetime NULL,
    [lineaact] int NULL,
    [eventdate] datetime NULL,
    [enddate] datetime NULL,
    [subusu] int NULL,
    [tipo] nvarchar(255) NULL,
    [origen] int NULL,
    [inumexp_per] int NULL,
    [iyear_per] int NULL,
    [dfechaact_per] datetime NULL,
    [linea_per] int NULL,
    [resourceid] nvarchar(50) NULL,
    [ItemId] int NULL,
    [isrecurring] int NULL
)
GO
