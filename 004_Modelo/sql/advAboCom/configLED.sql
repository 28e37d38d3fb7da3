-- advAboCom: each operator's (codope) indicator-light settings, one value per key (llave); id is the identity.
CREATE TABLE [dbo].[configLED] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codope] int NULL,
    [llave] nvarchar(255) NULL,
    [valor] nvarchar(max) NULL,
    CONSTRAINT [PK_configLED] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
