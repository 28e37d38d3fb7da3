-- advAboUsu: the insurers (mutuas) of each patient (icodpaciente); id is the identity.
CREATE TABLE [dbo].[mutuasdeunpac] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodpaciente] int NULL,
    [icodmutua] int NULL,
    [estado1] nvarchar(255) NULL,
    [estado2] nvarchar(255) NULL,
    [estado3] nvarchar(255) NULL,
    [estado4] nvarchar(255) NULL,
    [estado5] nvarchar(255) NULL,
    [estado6] nvarchar(255) NULL,
    CONSTRAINT [PK_mutuasdeunpac] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
