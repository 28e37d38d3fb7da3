-- advAboUsu: the working hours of each worker (icodcli) per weekday (idia, 1 Monday to 7 Sunday), in two spans; id is the identity.
CREATE TABLE [dbo].[TimeEmployed] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [idia] int NULL,
    [horaini1] datetime NULL,
    [horafin1] datetime NULL,
    [horaini2] datetime NULL,
    [horafin2] datetime NULL,
    CONSTRAINT [PK_TimeEmployed] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
