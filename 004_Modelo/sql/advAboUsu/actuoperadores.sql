-- advAboUsu: who is reminded of a predefined activity or reminder (codactu / idRecordatorio): operator or client codoperador and the kind itipo (actuoperadores.TipoUsu); id is the identity.
CREATE TABLE [dbo].[actuoperadores] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codactu] int NULL,
    [codoperador] int NULL,
    [itipo] int NULL,
    [idRecordatorio] int NULL,
    CONSTRAINT [PK_actuoperadores] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
